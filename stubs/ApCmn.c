/* Plain stand-in for the board SDK's ApCmn.dll (built as libApCmn.so); NOT the real library.
 * It keeps the log and the last error, parses numbers, and keeps the preview-renderer
 * (DirectShow) settings per chip without rendering anything. */
#include <pthread.h>
#include <stdio.h>
#include <stdint.h>
#include <string.h>
#include <sys/time.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))
#define FD_MAX 64
#define LOG_TOTAL (1 << 20)               /* LOG_SIZEOF_TOTAL_LOGBUFF: the caller's buffer */
#define LOG_FILE "ApCmn.log"

typedef struct {                          /* ApCmnErrInfo, ANSI strings */
	int errClass;
	char comment[256];
	uint32_t errCode;
	char errMsg[1024];
	char srcFileName[261];
	uint32_t srcLine;
} ApCmnErrInfo;

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static ApCmnErrInfo last_err;
static char log_buf[LOG_TOTAL];           /* newest last, whole lines, NUL-terminated */
static size_t log_len;
static unsigned log_option;

static struct {                           /* kept, not rendered */
	int ds_enabled, cap_and_pre, intel_dec, pid_video, pid_audio, width, height;
	intptr_t canvas;
} ds[FD_MAX];

/* The stand-in's own hook (not an SDK entry point): libApScenario.so records its errors here. */
EXPORT void ApCmnErrSetInfo(int errClass, unsigned errCode, const char *comment, const char *msg,
			    const char *file, unsigned line)
{
	pthread_mutex_lock(&mu);
	memset(&last_err, 0, sizeof last_err);
	last_err.errClass = errClass;
	last_err.errCode = errCode;
	snprintf(last_err.comment, sizeof last_err.comment, "%s", comment ? comment : "");
	snprintf(last_err.errMsg, sizeof last_err.errMsg, "%s", msg ? msg : "");
	snprintf(last_err.srcFileName, sizeof last_err.srcFileName, "%s", file ? file : "");
	last_err.srcLine = line;
	pthread_mutex_unlock(&mu);
}

EXPORT void ApCmnErrGetInfo(ApCmnErrInfo *info)
{
	if (!info) return;
	pthread_mutex_lock(&mu);
	*info = last_err;
	pthread_mutex_unlock(&mu);
}

EXPORT void ApCmnSetLogOption(unsigned option)
{
	pthread_mutex_lock(&mu);
	log_option = option;
	pthread_mutex_unlock(&mu);
}

/* A whole decimal or 0x-hex string that fits an int; -1 otherwise. */
EXPORT int ApCmnStrToUnsignedInt(const char *s)
{
	unsigned base = 10;
	uint64_t v = 0;
	if (!s) return -1;
	if (s[0] == '0' && (s[1] == 'x' || s[1] == 'X')) { base = 16; s += 2; }
	if (!*s) return -1;
	for (; *s; s++) {
		unsigned d;
		if (*s >= '0' && *s <= '9') d = *s - '0';
		else if (base == 16 && *s >= 'a' && *s <= 'f') d = *s - 'a' + 10;
		else if (base == 16 && *s >= 'A' && *s <= 'F') d = *s - 'A' + 10;
		else return -1;
		v = v * base + d;
		if (v > 0x7FFFFFFF) return -1;
	}
	return (int)v;
}

EXPORT void ApCmnGetLogString(char *out)
{
	if (!out) return;
	pthread_mutex_lock(&mu);
	memcpy(out, log_buf, log_len);
	out[log_len] = 0;
	pthread_mutex_unlock(&mu);
}

EXPORT void ApCmnLogNorbetraStr(const char *str)
{
	char line[4096];
	struct timeval tv;
	struct tm tm;
	gettimeofday(&tv, NULL);
	localtime_r(&tv.tv_sec, &tm);
	int n = snprintf(line, sizeof line - 2, "%04d/%02d/%02d %02d:%02d:%02d.%03d %s",
			 tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min,
			 tm.tm_sec, (int)(tv.tv_usec / 1000), str ? str : "");
	if (n < 0) return;
	if (n > (int)sizeof line - 3) n = sizeof line - 3;
	memcpy(line + n, "\r\n", 3);
	n += 2;
	pthread_mutex_lock(&mu);
	if (log_len + n > LOG_TOTAL - 1) {    /* drop the oldest whole lines */
		size_t cut = log_len + n - (LOG_TOTAL - 1);
		char *nl = memchr(log_buf + cut - 1, '\n', log_len - cut + 1);
		cut = nl ? (size_t)(nl - log_buf) + 1 : log_len;
		memmove(log_buf, log_buf + cut, log_len - cut);
		log_len -= cut;
	}
	memcpy(log_buf + log_len, line, n);
	log_len += n;
	if (log_option & 1) {
		FILE *f = fopen(LOG_FILE, "a");
		if (f) { fwrite(line, 1, n, f); fclose(f); }
	}
	pthread_mutex_unlock(&mu);
}

#define CHIP_OK(c) ((c) >= 0 && (c) < FD_MAX)

EXPORT void ApCmnDirectShowEnabled(int c, int flag) { if (CHIP_OK(c)) ds[c].ds_enabled = flag; }
EXPORT void *ApCmnGetSourceFilter(int c) { (void)c; return NULL; }  /* no DirectShow graph */
EXPORT void ApCmnSetCanvasHandle(int c, intptr_t h) { if (CHIP_OK(c)) ds[c].canvas = h; }
EXPORT void ApCmnSetPIDVideoAudio(int c, int v, int a)
{
	if (CHIP_OK(c)) { ds[c].pid_video = v; ds[c].pid_audio = a; }
}
EXPORT int ApCmnDirectShowResize(int c) { (void)c; return 0; }
EXPORT void ApCmnSetCapAndPre(int c, int flag) { if (CHIP_OK(c)) ds[c].cap_and_pre = flag; }
EXPORT int ApCmnDirectShowSnap(int c) { (void)c; return 0; }
EXPORT void ApCmnSetWidthAndHeight(int c, int w, int h)
{
	if (CHIP_OK(c)) { ds[c].width = w; ds[c].height = h; }
}
EXPORT void ApCmnEnableIntelMediaSDKH264Decoder(int c, int flag) { if (CHIP_OK(c)) ds[c].intel_dec = flag; }
