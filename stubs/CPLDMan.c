/* Plain stand-in for the board SDK's CPLDMan.dll (built as libCPLDMan.so); NOT the real library.
 * It keeps Initialize/Open state per bus of the stand-in's cards (board.h), stores the codec and
 * transmitter video sources per bus and index, and answers fixed version registers. */
#include <pthread.h>
#include "board.h"

#define EXPORT __attribute__((visibility("default")))
#define MAX_IDX 4

enum {                                  /* CPLDManResult_T */
	OK = 0, LIB_INITIALIZED = 2, LIB_UNINITIALIZED = 3, OPEN_FAILED = 7, INVALID_PARAMETER = 9,
	VIDEO_SOURCE_GET_FAILED = 10, VIDEO_SOURCE_SET_FAILED = 11,
	VERSION_8051_GET_FAILED = 16, VERSION_CPLD_GET_FAILED = 17, VERSION_FPGA_GET_FAILED = 18,
};

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static int initialized;
static struct { int open, codec_src[MAX_IDX], tx_src[MAX_IDX]; } bus_state[BOARD_NCARDS];

/* With mu held: the card's index if the library is up and the bus open, else -1 and *res set. */
static int open_card(int bus, int *res, int fail)
{
	if (!initialized) { *res = LIB_UNINITIALIZED; return -1; }
	for (int i = 0; i < BOARD_NCARDS; i++)
		if (board_cards[i].bus == bus && bus_state[i].open) return i;
	*res = fail;
	return -1;
}

EXPORT int CPLDManGetVersion(int *y, int *m, int *d)
{
	if (!y || !m || !d) return INVALID_PARAMETER;
	*y = BOARD_VER_YEAR; *m = BOARD_VER_MONTH; *d = BOARD_VER_DAY;
	return OK;
}

EXPORT int CPLDManInitialize(void)
{
	pthread_mutex_lock(&mu);
	int r = initialized ? LIB_INITIALIZED : OK;
	initialized = 1;
	pthread_mutex_unlock(&mu);
	return r;
}

EXPORT int CPLDManUninitialize(void)
{
	pthread_mutex_lock(&mu);
	int r = initialized ? OK : LIB_UNINITIALIZED;
	initialized = 0;
	for (int i = 0; i < BOARD_NCARDS; i++) bus_state[i].open = 0;
	pthread_mutex_unlock(&mu);
	return r;
}

static int set_open(int bus, int open)
{
	int r = open ? OPEN_FAILED : INVALID_PARAMETER;
	pthread_mutex_lock(&mu);
	if (!initialized) r = LIB_UNINITIALIZED;
	else for (int i = 0; i < BOARD_NCARDS; i++)
		if (board_cards[i].bus == bus) { bus_state[i].open = open; r = OK; }
	pthread_mutex_unlock(&mu);
	return r;
}

EXPORT int CPLDManOpen(int bus) { return set_open(bus, 1); }
EXPORT int CPLDManClose(int bus) { return set_open(bus, 0); }

/* Get (value != NULL) or set one video source: codec (tx == 0) or transmitter (tx == 1). */
static int video_src(int bus, int idx, int tx, int *value, int newval)
{
	int r = OK;
	pthread_mutex_lock(&mu);
	int i = open_card(bus, &r, value ? VIDEO_SOURCE_GET_FAILED : VIDEO_SOURCE_SET_FAILED);
	if (i >= 0) {
		int n = tx ? board_cards[i].ntx : board_cards[i].ndev;
		int *slot = tx ? bus_state[i].tx_src : bus_state[i].codec_src;
		if (idx < 0 || idx >= n || (!value && newval < 0)) r = INVALID_PARAMETER;
		else if (value) *value = slot[idx];
		else slot[idx] = newval;
	}
	pthread_mutex_unlock(&mu);
	return r;
}

EXPORT int CPLDManCodecVideoSrcGet(int bus, int codec, int *v) { return v ? video_src(bus, codec, 0, v, 0) : INVALID_PARAMETER; }
EXPORT int CPLDManCodecVideoSrcSet(int bus, int codec, int v) { return video_src(bus, codec, 0, 0, v); }
EXPORT int CPLDManTXVideoSrcGet(int bus, int tx, int *v) { return v ? video_src(bus, tx, 1, v, 0) : INVALID_PARAMETER; }
EXPORT int CPLDManTXVideoSrcSet(int bus, int tx, int v) { return video_src(bus, tx, 1, 0, v); }

/* The stand-in outputs no video, so there is no resolution to report. */
static int version(int bus, int which, int *v, int fail)
{
	int r = OK;
	if (!v) return INVALID_PARAMETER;
	pthread_mutex_lock(&mu);
	int i = open_card(bus, &r, fail);
	if (i >= 0) *v = which == 0 ? board_cards[i].v8051 : which == 1 ? board_cards[i].vcpld : board_cards[i].vfpga;
	pthread_mutex_unlock(&mu);
	return r;
}

EXPORT int CPLDMan8051Version(int bus, int *v) { return version(bus, 0, v, VERSION_8051_GET_FAILED); }
EXPORT int CPLDManCPLDVersion(int bus, int *v) { return version(bus, 1, v, VERSION_CPLD_GET_FAILED); }
EXPORT int CPLDManFPGAVersion(int bus, int *v) { return version(bus, 2, v, VERSION_FPGA_GET_FAILED); }
