/* Plain stand-in for the board SDK's DeviceMan.dll (built as libDeviceMan.so); NOT the real
 * library. It lists the stand-in's own cards (board.h) as CardList_T entries. */
#include <stdio.h>
#include <string.h>
#include "board.h"

#define EXPORT __attribute__((visibility("default")))

enum { OK = 0, NULL_ADDRESS = 1 };      /* DeviceManResult_T */

typedef struct {                        /* CardList_T in MasterForm.cs */
	int iCategory, iBusNo, iDeviceNum, iTransmitterNum;
	int iDeviceNo[4];
	char cDeviceInfo[BOARD_INFO_LEN * BOARD_CARD_LIST_MAX];
	char cTransmitterInfo[BOARD_INFO_LEN * BOARD_CARD_LIST_MAX];
} CardList_T;

EXPORT int DeviceManGetVersion(int *y, int *m, int *d)
{
	if (!y || !m || !d) return NULL_ADDRESS;
	*y = BOARD_VER_YEAR; *m = BOARD_VER_MONTH; *d = BOARD_VER_DAY;
	return OK;
}

/* list: room for BOARD_CARD_LIST_MAX entries; *num: how many were filled. */
EXPORT int DeviceManGetCardList(int *num, CardList_T *list)
{
	if (!num || !list) return NULL_ADDRESS;
	for (int i = 0; i < BOARD_NCARDS; i++) {
		CardList_T *e = &list[i];
		memset(e, 0, sizeof *e);
		e->iCategory = board_cards[i].category;
		e->iBusNo = board_cards[i].bus;
		e->iTransmitterNum = board_cards[i].ntx;
		for (int c = 0; c < BOARD_NCHIPS; c++)
			if (board_chips[c].bus == e->iBusNo && e->iDeviceNum < 4) {
				snprintf(e->cDeviceInfo + BOARD_INFO_LEN * e->iDeviceNum, BOARD_INFO_LEN, "%s",
					 board_chips[c].info);
				e->iDeviceNo[e->iDeviceNum++] = board_chips[c].chip;
			}
		snprintf(e->cTransmitterInfo, BOARD_INFO_LEN, "%s", board_cards[i].txinfo);
	}
	*num = BOARD_NCARDS;
	return OK;
}
