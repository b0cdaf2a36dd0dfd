/* Plain stand-in for the board SDK's ApScenario.dll (built as libApScenario.so); NOT the real
 * library. It queues each request per chip and posts APSCE_WM_EVENT to the window given to
 * ApSceNorbetraInit, "decodes" an input file by reading it at a steady rate on a thread of its
 * own, keeps firmware versions and settings, and does the bitrate arithmetic. Window messages are
 * posted through Mono's System.Windows.Forms.XplatUI.PostMessage, reached with the mono_*
 * embedding functions that the mono executable exports. */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include "board.h"

#define EXPORT __attribute__((visibility("default")))

/* ApCmn (libApCmn.so): the log, and the error info that ApCmnErrGetInfo returns. */
void ApCmnLogNorbetraStr(const char *str);
void ApCmnErrSetInfo(int errClass, unsigned errCode, const char *comment, const char *msg,
		     const char *file, unsigned line);
enum { ERR_SYS = 2, ERR_USR = 3 };      /* E_ApCmnErrSys, E_ApCmnErrUsr */

/* Mono embedding API, exported by the mono executable (weak: absent outside Mono). */
extern void *mono_get_root_domain(void) __attribute__((weak));
extern void *mono_domain_get(void) __attribute__((weak));
extern void *mono_thread_attach(void *domain) __attribute__((weak));
extern void mono_thread_detach(void *thread) __attribute__((weak));
extern void *mono_image_loaded(const char *name) __attribute__((weak));
extern void *mono_class_from_name(void *image, const char *ns, const char *name) __attribute__((weak));
extern void *mono_class_get_method_from_name(void *klass, const char *name, int nparams) __attribute__((weak));
extern void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc) __attribute__((weak));

enum {                                  /* window messages */
	WM_EVENT = 0x8001, WM_INVALID_CMD_ERROR = 0x8004, WM_STREAM_FILE_ERROR = 0x8009,
	WM_AUDIO_STATUS_CHANGE = 0x800c,
};
enum {                                  /* NORBETRARequestEnum */
	REQ_NOTHING = 0, REQ_INIT_ENC = 2, REQ_INIT_DEC = 3, REQ_INIT_START_PAUSE = 5,
	REQ_START_ENC = 6, REQ_START_DEC_NORMAL = 8, REQ_START_DEC_SLOW = 9,
	REQ_START_DEC_FRAME_ADVANCE = 10, REQ_PAUSE = 12, REQ_STOP = 13, REQ_RESET = 14,
	REQ_MUTE = 15, REQ_STOP_DEC_CORE = 17,
};
enum { RESULT_CONTINUE = 0, RESULT_REQUEST_COMPLETE = 1 };
enum { PORT_FILE = 1 };
enum { MODE_IDLE, MODE_NORMAL, MODE_SLOW, MODE_PAUSED };

typedef struct {                        /* NORBETRAVideoBitrateParam */
	uint16_t vRateMode;
	uint32_t vBitrate;
	uint16_t vAveBitrate, vMinBitrate, vMaxBitrate;
	uint32_t muxRate, isValid;
} VideoBitrateParam;

typedef struct {                        /* NORBETRAProperty (CharSet.Unicode) */
	int audioFmt, audioFmtReload, audioBitrateCbr[4], audioBitrateVbrAverage, audioBitrateVbrPeak;
	int audioLpcm, profile, inputPort, outputPort;
	uint16_t inputfile[261], outputfile[261];
	int videoRateCtl, bitrateCalckind, videoBitrateCbr, videoBitrateVbrAverage, videoBitrateVbrPeak;
	VideoBitrateParam videoBitrateParam;
	int videoInputFmt, videoInputFrm, videoOutputFmt, videoOutputFrm, video3des;
	double speedSlow;
	int isMute;
	uint64_t startPosition;
} Property;

#define QMAX 64
#define FPS 30                          /* worker ticks (frames) per second */
#define DEFAULT_RATE 3000000.0          /* bytes/s when the property names no mux rate (24 Mbps) */

static struct chip {
	intptr_t hwnd;
	int queue[QMAX], qhead, qlen;
	FILE *in;                           /* the decode input file */
	int mode, steps, audio_pending, mute;
	double rate, speed, credit;
	int opmode, can_change, ts_mpeg2, ts_h264, vfmt, vfrm;
	uint16_t firm[8];
	int firm_loaded;
} chips[BOARD_FD_MAX];

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static int worker_running;

struct post { intptr_t hwnd; int msg; intptr_t wparam; };
struct posts { int n; struct post p[8]; };

/* ---- posting into the WinForms queue ------------------------------------------------------ */

static void post_now(const struct post *p)
{
	static void *method;
	void *exc = NULL;
	if (!p->hwnd || !mono_runtime_invoke || !mono_image_loaded) return;
	if (!method) {
		void *img = mono_image_loaded("System.Windows.Forms");
		void *klass = img ? mono_class_from_name(img, "System.Windows.Forms", "XplatUI") : NULL;
		method = klass ? mono_class_get_method_from_name(klass, "PostMessage", 4) : NULL;
		if (!method) { ApCmnLogNorbetraStr("ApScenario: XplatUI.PostMessage not found"); return; }
	}
	intptr_t hwnd = p->hwnd, wparam = p->wparam, lparam = 0;
	int32_t msg = p->msg;
	void *args[4] = { &hwnd, &msg, &wparam, &lparam };
	mono_runtime_invoke(method, NULL, args, &exc);
	if (exc) ApCmnLogNorbetraStr("ApScenario: XplatUI.PostMessage threw");
}

static void add_post(struct posts *ps, struct chip *c, int msg, intptr_t wparam)
{
	if (ps->n < 8) ps->p[ps->n++] = (struct post){ c->hwnd, msg, wparam };
}

/* Called with mu released: posts are made outside the lock. The reading thread passes its
 * domain and is attached to Mono only while it posts, so that it never holds up Mono's exit. */
static void flush(struct posts *ps, void *domain)
{
	void *thread = NULL;
	if (!ps->n) return;
	if (domain && mono_thread_attach) thread = mono_thread_attach(domain);
	for (int i = 0; i < ps->n; i++) post_now(&ps->p[i]);
	if (thread && mono_thread_detach) mono_thread_detach(thread);
	ps->n = 0;
}

static void queue_req(struct posts *ps, int chip, int req)
{
	struct chip *c = &chips[chip];
	char line[64];
	if (c->qlen < QMAX) { c->queue[(c->qhead + c->qlen) % QMAX] = req; c->qlen++; }
	snprintf(line, sizeof line, "ApScenario: chip %d request %d", chip, req);
	ApCmnLogNorbetraStr(line);
	add_post(ps, c, WM_EVENT, 0);
}

/* ---- the decode: reading the input file at a steady rate ---------------------------------- */

static void close_input(struct chip *c)
{
	if (c->in) fclose(c->in);
	c->in = NULL;
	c->mode = MODE_IDLE;
	c->steps = 0;
	c->credit = 0;
}

static void *worker(void *domain)
{
	static char buf[1 << 16];
	for (;;) {
		struct posts ps = { 0 };
		int active = 0;
		pthread_mutex_lock(&mu);
		for (int i = 0; i < BOARD_FD_MAX; i++) {
			struct chip *c = &chips[i];
			if (!c->in) continue;
			if (c->mode == MODE_NORMAL) c->credit += c->rate / FPS;
			else if (c->mode == MODE_SLOW) c->credit += c->rate / FPS / c->speed;
			else if (c->steps > 0) { c->steps--; c->credit += c->rate / FPS; }
			else continue;
			size_t want = (size_t)c->credit, got = 0, n = 1;
			c->credit -= want;
			while (got < want && n > 0) {
				size_t part = want - got < sizeof buf ? want - got : sizeof buf;
				n = fread(buf, 1, part, c->in);
				got += n;
			}
			if (ferror(c->in)) {
				ApCmnErrSetInfo(ERR_SYS, errno, "ApScenario: reading the stream file failed",
						strerror(errno), __FILE__, __LINE__);
				close_input(c);
				add_post(&ps, c, WM_STREAM_FILE_ERROR, 0);
			} else if (got < want || feof(c->in)) {
				close_input(c);        /* end of stream */
				queue_req(&ps, i, REQ_STOP_DEC_CORE);
			} else if (c->mode == MODE_NORMAL || c->mode == MODE_SLOW || c->steps > 0) {
				active = 1;
			}
		}
		if (!active) worker_running = 0;
		pthread_mutex_unlock(&mu);
		flush(&ps, domain);
		if (!active) break;
		usleep(1000000 / FPS);
	}
	return NULL;
}

/* With mu held: make sure the reading thread runs. */
static void wake_worker(void)
{
	pthread_t t;
	pthread_attr_t a;
	void *domain;
	if (worker_running) return;
	domain = mono_domain_get ? mono_domain_get() : NULL;   /* the caller's domain (root in the program) */
	if (!domain && mono_get_root_domain) domain = mono_get_root_domain();
	pthread_attr_init(&a);
	pthread_attr_setdetachstate(&a, PTHREAD_CREATE_DETACHED);
	if (pthread_create(&t, &a, worker, domain) == 0) worker_running = 1;
	pthread_attr_destroy(&a);
}

static void utf16_to_utf8(const uint16_t *s, int max, char *out, size_t size)
{
	size_t o = 0;
	for (int i = 0; i < max && s[i] && o + 4 < size; i++) {
		uint32_t u = s[i];
		if (u >= 0xD800 && u < 0xDC00 && i + 1 < max && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			u = 0x10000 + ((u - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (u < 0x80) out[o++] = u;
		else if (u < 0x800) { out[o++] = 0xC0 | u >> 6; out[o++] = 0x80 | (u & 0x3F); }
		else if (u < 0x10000) { out[o++] = 0xE0 | u >> 12; out[o++] = 0x80 | ((u >> 6) & 0x3F); out[o++] = 0x80 | (u & 0x3F); }
		else { out[o++] = 0xF0 | u >> 18; out[o++] = 0x80 | ((u >> 12) & 0x3F); out[o++] = 0x80 | ((u >> 6) & 0x3F); out[o++] = 0x80 | (u & 0x3F); }
	}
	out[o] = 0;
}

/* ---- entry points ------------------------------------------------------------------------- */

#define CHIP_OK(n) ((n) >= 0 && (n) < BOARD_FD_MAX)

static void builtin_firm(int n)
{
	const struct board_chip *b = board_chip(n);
	uint16_t v[8] = { 0x0203, 0x0001, (uint16_t)(0x0E00 | (b ? b->lsi : 0)),
			  (uint16_t)((b ? b->audio : 0) << 4), 0, 0, 0, 0 };
	memcpy(chips[n].firm, v, sizeof v);
	chips[n].firm_loaded = 0;
}

EXPORT int ApSceNorbetraInit(int n, int hwnd)
{
	char msg[128];
	if (!CHIP_OK(n) || !board_chip(n)) {
		snprintf(msg, sizeof msg, "There is no MB86H55/H56 chip %d on any card (chips 0..%d).",
			 n, BOARD_NCHIPS - 1);
		ApCmnErrSetInfo(ERR_USR, 0, "ApSceNorbetraInit", msg, __FILE__, __LINE__);
		ApCmnLogNorbetraStr(msg);
		return 0;
	}
	pthread_mutex_lock(&mu);
	chips[n].hwnd = (intptr_t)(uint32_t)hwnd;
	chips[n].qlen = 0;
	if (!chips[n].firm_loaded) builtin_firm(n);
	pthread_mutex_unlock(&mu);
	snprintf(msg, sizeof msg, "ApScenario: chip %d initialized", n);
	ApCmnLogNorbetraStr(msg);
	return 1;
}

EXPORT void ApSceNorbetraTerminate(int n)
{
	if (!CHIP_OK(n)) return;
	pthread_mutex_lock(&mu);
	close_input(&chips[n]);
	chips[n].hwnd = 0;
	chips[n].qlen = 0;
	pthread_mutex_unlock(&mu);
}

/* A request with nothing more to it than being queued (and maybe a new decode mode). */
static void simple_req(int n, int req, int mode)
{
	struct posts ps = { 0 };
	if (!CHIP_OK(n)) return;
	pthread_mutex_lock(&mu);
	struct chip *c = &chips[n];
	queue_req(&ps, n, req);
	if (req == REQ_STOP || req == REQ_RESET) close_input(c);
	else if (mode != MODE_IDLE) {
		c->mode = mode;
		if (c->audio_pending) {    /* a decode starts: say whether audio is on */
			c->audio_pending = 0;
			add_post(&ps, c, WM_AUDIO_STATUS_CHANGE, c->mute ? 0 : 1);
		}
		if (req == REQ_START_DEC_FRAME_ADVANCE) c->steps++;
		if (c->in && (mode != MODE_PAUSED || c->steps)) wake_worker();
	}
	pthread_mutex_unlock(&mu);
	flush(&ps, NULL);
}

static void init_dec(int n, const Property *prop, int req)
{
	struct posts ps = { 0 };
	char path[1100], comment[1200];
	if (!CHIP_OK(n) || !prop) return;
	const struct board_chip *b = board_chip(n);
	pthread_mutex_lock(&mu);
	struct chip *c = &chips[n];
	close_input(c);
	if (b && b->encode_only) {
		snprintf(comment, sizeof comment, "ApScenario: chip %d can only encode", n);
		ApCmnErrSetInfo(ERR_USR, 0, comment, "This chip has no decoder.", __FILE__, __LINE__);
		add_post(&ps, c, WM_INVALID_CMD_ERROR, 0);
		goto out;
	}
	c->mute = prop->isMute != 0;
	c->speed = prop->speedSlow >= 1.0 ? prop->speedSlow : 1.0;
	c->rate = prop->videoBitrateParam.muxRate >= 1 && prop->videoBitrateParam.muxRate <= 65535
		  ? prop->videoBitrateParam.muxRate * 1000.0 / 8 : DEFAULT_RATE;
	if (prop->inputPort == PORT_FILE) {
		utf16_to_utf8(prop->inputfile, 261, path, sizeof path);
		c->in = fopen(path, "rb");
		if (!c->in || fseeko(c->in, (off_t)prop->startPosition, SEEK_SET) != 0) {
			int e = errno;
			if (c->in) fclose(c->in);
			c->in = NULL;
			snprintf(comment, sizeof comment, "ApScenario: cannot open the stream file %s", path);
			ApCmnErrSetInfo(ERR_SYS, e, comment, strerror(e), __FILE__, __LINE__);
			ApCmnLogNorbetraStr(comment);
			add_post(&ps, c, WM_STREAM_FILE_ERROR, 0);
			goto out;
		}
	}
	c->audio_pending = 1;
	queue_req(&ps, n, req);
out:
	pthread_mutex_unlock(&mu);
	flush(&ps, NULL);
}

EXPORT void ApSceNorbetraInitEnc(int n, Property *prop, int *pids, int tbc)
{
	(void)prop; (void)pids; (void)tbc;
	simple_req(n, REQ_INIT_ENC, MODE_IDLE);
}
EXPORT void ApSceNorbetraInitDec(int n, Property *prop, int *pids) { (void)pids; init_dec(n, prop, REQ_INIT_DEC); }
EXPORT void ApSceNorbetraInitStartPause(int n, Property *prop, int *pids) { (void)pids; init_dec(n, prop, REQ_INIT_START_PAUSE); }
EXPORT void ApSceNorbetraStartEnc(int n) { simple_req(n, REQ_START_ENC, MODE_IDLE); }
EXPORT void ApSceNorbetraStartDecNormal(int n) { simple_req(n, REQ_START_DEC_NORMAL, MODE_NORMAL); }
EXPORT void ApSceNorbetraStartDecFrameAdvance(int n) { simple_req(n, REQ_START_DEC_FRAME_ADVANCE, MODE_PAUSED); }
EXPORT void ApSceNorbetraPause(int n) { simple_req(n, REQ_PAUSE, MODE_PAUSED); }
EXPORT void ApSceNorbetraStop(int n) { simple_req(n, REQ_STOP, MODE_IDLE); }
EXPORT void ApSceNorbetraReset(int n) { simple_req(n, REQ_RESET, MODE_IDLE); }

EXPORT int ApSceNorbetraStartDecSlow(int n, double speed)
{
	if (CHIP_OK(n)) {
		pthread_mutex_lock(&mu);
		chips[n].speed = speed >= 1.0 ? speed : 1.0;
		pthread_mutex_unlock(&mu);
	}
	simple_req(n, REQ_START_DEC_SLOW, MODE_SLOW);
	return RESULT_CONTINUE;
}

EXPORT void ApSceNorbetraSetMuteMode(int n, int mute)
{
	struct posts ps = { 0 };
	if (!CHIP_OK(n)) return;
	pthread_mutex_lock(&mu);
	chips[n].mute = mute != 0;
	queue_req(&ps, n, REQ_MUTE);
	add_post(&ps, &chips[n], WM_AUDIO_STATUS_CHANGE, mute ? 0 : 1);
	pthread_mutex_unlock(&mu);
	flush(&ps, NULL);
}

EXPORT int ApSceNorbetraCancelRequest(int n)
{
	if (!CHIP_OK(n)) return 0;
	pthread_mutex_lock(&mu);
	chips[n].qlen = 0;
	pthread_mutex_unlock(&mu);
	return 1;
}

EXPORT int ApSceOnNorbetraMessage(int n, unsigned msg, int *req)
{
	int r = REQ_NOTHING;
	(void)msg;
	if (CHIP_OK(n)) {
		pthread_mutex_lock(&mu);
		struct chip *c = &chips[n];
		if (c->qlen) { r = c->queue[c->qhead]; c->qhead = (c->qhead + 1) % QMAX; c->qlen--; }
		pthread_mutex_unlock(&mu);
	}
	if (req) *req = r;
	return r == REQ_NOTHING ? RESULT_CONTINUE : RESULT_REQUEST_COMPLETE;
}

/* Bitrates in kbps. Video base: muxRate = (video + audio) * 188 / 184, rounded up.
 * System base: video = muxRate * 184 / 188 - audio, rounded down. */
EXPORT int ApSceNorbetraCalcVideoBitrateParam(int n, Property *p)
{
	(void)n;
	if (!p) return 0;
	VideoBitrateParam *v = &p->videoBitrateParam;
	int vbr = p->videoRateCtl == 1;
	long audio = p->audioFmt == 3 ? p->audioBitrateVbrPeak
		     : (p->audioFmt >= 0 && p->audioFmt < 4 ? p->audioBitrateCbr[p->audioFmt] : 0);
	long video, mux;
	if (p->bitrateCalckind == 0) {
		video = vbr ? p->videoBitrateVbrPeak : p->videoBitrateCbr;
		mux = ((video + audio) * 188 + 183) / 184;
	} else {
		mux = v->muxRate;
		video = mux * 184 / 188 - audio;
		if (vbr) {
			p->videoBitrateVbrPeak = (int)video;
			if (p->videoBitrateVbrAverage <= 0 || p->videoBitrateVbrAverage > video)
				p->videoBitrateVbrAverage = (int)video;
		} else {
			p->videoBitrateCbr = (int)video;
		}
	}
	int ok = video >= 1 && video <= 65535 && mux >= 1 && mux <= 65535;
	v->vRateMode = (uint16_t)p->videoRateCtl;
	v->vBitrate = ok ? (uint32_t)video : 0;
	v->vAveBitrate = ok ? (uint16_t)(vbr ? p->videoBitrateVbrAverage : video) : 0;
	v->vMinBitrate = 0;
	v->vMaxBitrate = ok ? (uint16_t)video : 0;
	v->muxRate = ok ? (uint32_t)mux : 0;
	v->isValid = ok;
	return ok;
}

#define SETTER(name, field, type) \
	EXPORT void name(int n, type x) { if (CHIP_OK(n)) { pthread_mutex_lock(&mu); chips[n].field = x; pthread_mutex_unlock(&mu); } }
SETTER(ApSceSetOperationMode, opmode, int)
SETTER(ApSceSetParameterCanChange, can_change, int)

EXPORT void ApSceSetTsFormat(int n, int mpeg2, int h264)
{
	if (!CHIP_OK(n)) return;
	pthread_mutex_lock(&mu);
	chips[n].ts_mpeg2 = mpeg2;
	chips[n].ts_h264 = h264;
	pthread_mutex_unlock(&mu);
}

EXPORT void ApSceGetXerrorInfo(int n, unsigned *m, unsigned *v, unsigned *a)
{
	(void)n;
	if (m) *m = 0;
	if (v) *v = 0;
	if (a) *a = 0;
}

/* Built-in firmware for an empty name; else the first four little-endian words of the file. */
EXPORT void ApSceRebootFirm(int n, const uint16_t *file)
{
	static const uint16_t none[1] = { 0 };
	char path[1100], comment[1200];
	unsigned char b[8] = { 0 };
	if (!CHIP_OK(n) || !board_chip(n)) return;
	utf16_to_utf8(file ? file : none, file ? 261 : 1, path, sizeof path);
	pthread_mutex_lock(&mu);
	if (!path[0]) {
		builtin_firm(n);
	} else {
		FILE *f = fopen(path, "rb");
		if (!f) {
			int e = errno;
			snprintf(comment, sizeof comment, "ApScenario: cannot open the firmware file %s", path);
			ApCmnErrSetInfo(ERR_SYS, e, comment, strerror(e), __FILE__, __LINE__);
			ApCmnLogNorbetraStr(comment);
		} else {
			size_t got = fread(b, 1, sizeof b, f);
			(void)got;            /* a short file reads as zeros */
			fclose(f);
			memset(chips[n].firm, 0, sizeof chips[n].firm);
			for (int i = 0; i < 4; i++) chips[n].firm[i] = (uint16_t)(b[2 * i] | b[2 * i + 1] << 8);
			chips[n].firm_loaded = 1;
		}
	}
	pthread_mutex_unlock(&mu);
}

EXPORT void ApSceGetFirmVersion(int n, uint16_t *ver)
{
	if (!ver) return;
	memset(ver, 0, 8 * sizeof *ver);
	if (!CHIP_OK(n) || !board_chip(n)) return;
	pthread_mutex_lock(&mu);
	if (!chips[n].firm_loaded) builtin_firm(n);
	memcpy(ver, chips[n].firm, 8 * sizeof *ver);
	pthread_mutex_unlock(&mu);
}

EXPORT void ApSceNorbetraApplySettingGpioVideoFormat(int n, Property *prop)
{
	if (!CHIP_OK(n) || !prop) return;
	pthread_mutex_lock(&mu);
	chips[n].vfmt = prop->videoInputFmt;
	chips[n].vfrm = prop->videoInputFrm;
	pthread_mutex_unlock(&mu);
}

EXPORT void ApSceGetSubsystemId(int n, uint16_t *id)
{
	const struct board_chip *b = board_chip(n);
	if (!id) return;
	memset(id, 0, 8 * sizeof *id);
	if (b) id[0] = b->subsystem;
}
