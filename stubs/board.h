/* Plain stand-in for the MB86H55/H56 board SDK (not the real library): the cards and chips
 * that the stand-in libraries (libApScenario.so, libCPLDMan.so, libDeviceMan.so) pretend to see. */
#ifndef BOARD_H
#define BOARD_H

#define BOARD_FD_MAX 64            /* APCMN_FD_MAX in Mb86H55reb.cs: chip numbers 0..63 */
#define BOARD_CARD_LIST_MAX 8      /* APCMN_FD_MAX in MasterForm.cs: CardList_T entries */
#define BOARD_INFO_LEN 256         /* DEVICE_STRING_BUFFER_MAX */

#define BOARD_VER_YEAR 2026        /* date of these stand-in libraries */
#define BOARD_VER_MONTH 12
#define BOARD_VER_DAY 10

struct board_chip {
	int chip, bus, encode_only;
	unsigned short subsystem, lsi, audio;   /* SubsystemId, firmware LSI byte, audio part */
	const char *info;
};

static const struct board_chip board_chips[] = {
	{ 0, 0, 0, 0xFFFF, 0x41, 0x408, "MB86H56 codec 0 (bus 0, HDMI board, stand-in)" },
	{ 1, 0, 0, 0xFFFF, 0x41, 0x408, "MB86H56 codec 1 (bus 0, HDMI board, stand-in)" },
	{ 2, 1, 1, 0xFFFE, 0x40, 0x405, "MB86H55 encoder 0 (bus 1, analog board, stand-in)" },
};
#define BOARD_NCHIPS ((int)(sizeof board_chips / sizeof board_chips[0]))

struct board_card {
	int category, bus, ndev, ntx;
	int v8051, vcpld, vfpga;            /* CPLDMan version registers */
	const char *txinfo;
};

static const struct board_card board_cards[] = {
	{ 12334, 0, 2, 1, 0x0105, 0x0021, 0x0310, "HDMI transmitter 0 (bus 0, stand-in)" },
	{ 20526, 1, 1, 1, 0x0104, 0x0020, 0x0302, "Analog transmitter 0 (bus 1, stand-in)" },
};
#define BOARD_NCARDS ((int)(sizeof board_cards / sizeof board_cards[0]))

static inline const struct board_chip *board_chip(int chip)
{
	for (int i = 0; i < BOARD_NCHIPS; i++)
		if (board_chips[i].chip == chip) return &board_chips[i];
	return 0;
}

static inline const struct board_card *board_card(int bus)
{
	for (int i = 0; i < BOARD_NCARDS; i++)
		if (board_cards[i].bus == bus) return &board_cards[i];
	return 0;
}

#endif
