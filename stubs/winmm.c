/*
 * Stand-in for winmm.dll, the Windows sound device, which does not exist here. It holds the MCI
 * commands that FormMain sends and the wave-out volume; it plays no sound. A device keeps its
 * position with the clock while it plays, and a recorder saves a PCM WAV as long as the recording
 * lasted. The microphone is a stand-in too: its samples come from the 16-bit PCM WAV file named
 * by ZALTERO_MIC, from that file's start, and are silence past its end or when none is named.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_DEVICES 8

struct device {
	char alias[64];
	int recorder;
	long length;       /* milliseconds; a recorder has no end */
	long position;     /* milliseconds, at the moment running turned on */
	double started;    /* clock seconds when running turned on */
	int running;       /* playing or recording */
	unsigned channels, rate, bits;
};

static struct device devices[MAX_DEVICES];
static unsigned volume = 0xFFFFFFFF;

static double now(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return ts.tv_sec + ts.tv_nsec / 1e9;
}

static unsigned le(const unsigned char *p, int n)
{
	unsigned v = 0;
	while (n--) v = (v << 8) | p[n];
	return v;
}

/* The code builds Windows paths: backslashes are taken as slashes. */
static void unixpath(char *path)
{
	for (; *path; path++) if (*path == '\\') *path = '/';
}

/* Finds the 'fmt ' and 'data' chunks of a WAV file and leaves it positioned at the samples. */
static FILE *openwave(const char *path, unsigned *channels, unsigned *rate, unsigned *bits, unsigned *size)
{
	unsigned char h[16];
	FILE *f = fopen(path, "rb");
	if (!f) return NULL;
	if (fread(h, 1, 12, f) != 12 || memcmp(h, "RIFF", 4) || memcmp(h + 8, "WAVE", 4)) goto fail;
	while (fread(h, 1, 8, f) == 8) {
		unsigned len = le(h + 4, 4);
		if (!memcmp(h, "data", 4)) {
			*size = len;
			return f;
		}
		if (!memcmp(h, "fmt ", 4) && len >= 16) {
			if (fread(h, 1, 16, f) != 16) break;
			*channels = le(h + 2, 2);
			*rate = le(h + 4, 4);
			*bits = le(h + 14, 2);
			len -= 16;
		}
		fseek(f, len + (len & 1), SEEK_CUR);
	}
fail:
	fclose(f);
	return NULL;
}

static struct device *find(const char *alias)
{
	for (int i = 0; i < MAX_DEVICES; i++)
		if (devices[i].alias[0] && !strcmp(devices[i].alias, alias)) return &devices[i];
	return NULL;
}

static struct device *add(const char *alias)
{
	struct device *d = find(alias);
	for (int i = 0; !d && i < MAX_DEVICES; i++)
		if (!devices[i].alias[0]) d = &devices[i];
	if (!d) return NULL;
	memset(d, 0, sizeof *d);
	snprintf(d->alias, sizeof d->alias, "%s", alias);
	return d;
}

static long position(struct device *d)
{
	long p = d->position;
	if (d->running) p += (long)((now() - d->started) * 1000);
	if (!d->recorder && p >= d->length) {
		p = d->length;
		d->running = 0;
		d->position = p;
	}
	return p;
}

static void run(struct device *d, int on)
{
	d->position = position(d);
	d->running = on;
	d->started = now();
}

/* Writes the recording: as many frames as it lasted, taken from the microphone file. */
static int save(struct device *d, const char *path)
{
	unsigned long frames = (unsigned long)position(d) * d->rate / 1000;
	unsigned block = d->channels * d->bits / 8, bytes = frames * block;
	unsigned mch = 1, mrate = 0, mbits = 16, msize = 0;
	const char *mic = getenv("ZALTERO_MIC");
	FILE *in = mic && *mic ? openwave(mic, &mch, &mrate, &mbits, &msize) : NULL;
	FILE *out = fopen(path, "wb");
	unsigned char h[44];
	if (!out) {
		if (in) fclose(in);
		return 1;
	}
	unsigned fields[][2] = {
		{4, 36 + bytes}, {16, 16}, {20, 1 | d->channels << 16}, {24, d->rate},
		{28, d->rate * block}, {32, block | d->bits << 16}, {40, bytes}};
	memcpy(h, "RIFF....WAVEfmt ....................data", 40);
	for (int i = 0; i < 7; i++)
		for (int b = 0; b < 4; b++) h[fields[i][0] + b] = fields[i][1] >> (8 * b);
	fwrite(h, 1, 44, out);
	short frame[8] = {0};
	for (unsigned long i = 0; i < frames; i++) {
		short sample = 0;
		if (in && mbits == 16 && msize >= 2 * mch && fread(frame, 2, mch, in) == mch) {
			sample = frame[0];
			msize -= 2 * mch;
		}
		for (unsigned c = 0; c < d->channels; c++) {
			if (d->bits == 16) fwrite(&sample, 2, 1, out);
			else fputc((sample >> 8) + 128, out);
		}
	}
	if (in) fclose(in);
	fclose(out);
	return 0;
}

int mciSendString(const char *command, char *ret, int cch, void *callback)
{
	char buf[1024], *words[16];
	int n = 0;
	(void)callback;
	if (ret && cch > 0) ret[0] = 0;
	snprintf(buf, sizeof buf, "%s", command);

	/* A quoted file name is one word. */
	for (char *p = buf; *p && n < 16;) {
		while (*p == ' ') p++;
		if (!*p) break;
		char end = ' ';
		if (*p == '"') end = *p++;
		words[n++] = p;
		while (*p && *p != end) p++;
		if (*p) *p++ = 0;
	}
	if (n < 2) return 1;

	char *verb = words[0], *name = words[1];
	if (!strcmp(verb, "open")) {
		if (n == 6 && !strcmp(name, "new") && !strcmp(words[3], "waveaudio")) {
			struct device *d = add(words[5]);
			if (!d) return 1;
			d->recorder = 1;
			d->channels = 1, d->rate = 11025, d->bits = 8;
			return 0;
		}
		if (n == 4 && !strcmp(words[2], "alias")) {
			unsigned channels = 0, rate = 0, bits = 0, size = 0;
			unixpath(name);
			FILE *f = openwave(name, &channels, &rate, &bits, &size);
			if (!f) return 1;
			fclose(f);
			if (!channels || !rate || !bits) return 1;
			struct device *d = add(words[3]);
			if (!d) return 1;
			d->length = (long)((double)size * 8000 / ((double)channels * bits * rate));
			return 0;
		}
		return 1;
	}

	struct device *d = find(name);
	if (!d) return 1;
	if (!strcmp(verb, "close")) {
		d->alias[0] = 0;
	} else if (!strcmp(verb, "set")) {
		for (int i = 2; i + 1 < n; i += 2) {
			unsigned v = strtoul(words[i + 1], NULL, 10);
			if (!strcmp(words[i], "channels")) d->channels = v;
			else if (!strcmp(words[i], "samplespersec")) d->rate = v;
			else if (!strcmp(words[i], "bitspersample")) d->bits = v;
		}
	} else if (!strcmp(verb, "play") || !strcmp(verb, "record")) {
		run(d, 1);
	} else if (!strcmp(verb, "pause") || !strcmp(verb, "stop")) {
		run(d, 0);
	} else if (!strcmp(verb, "seek") && n == 4 && !strcmp(words[2], "to")) {
		long to = strtol(words[3], NULL, 10);
		d->running = 0;
		d->position = to < 0 ? 0 : (!d->recorder && to > d->length ? d->length : to);
	} else if (!strcmp(verb, "status") && n == 3 && !strcmp(words[2], "position")) {
		if (ret && cch > 0) snprintf(ret, cch, "%ld", position(d));
	} else if (!strcmp(verb, "save") && n == 3) {
		unixpath(words[2]);
		return save(d, words[2]);
	} else {
		return 1;
	}
	return 0;
}

int waveOutGetVolume(void *hwo, unsigned *level)
{
	(void)hwo;
	*level = volume;
	return 0;
}

int waveOutSetVolume(void *hwo, unsigned level)
{
	(void)hwo;
	volume = level;
	return 0;
}
