/* Stand-in for the native Velnonor 3D imager SDK (library "Velnonor3DImagerSdk") that SelsaVex calls:
 * a simulated imager, not the device. One imager is on the "network"; it is set by environment:
 *   VELNONOR_SERIAL      serial number (default A0500130200). A01/A02 models run compensation
 *                        version 0/2 over 17/23 positions from 1; others version 5 (the V3 screen)
 *                        over 25 positions from 0.
 *   VELNONOR_ADDRESS     its IP address (default 127.0.0.1); Connect takes it or the serial.
 *   VELNONOR_LENS_MM     focal length of its camera lenses (default 16).
 *   VELNONOR_WARMUP_MS   time from Connect until the temperature is stable (default 3000).
 *   VELNONOR_PLATES_DIR  folder holding its dot-plate files (default $TMPDIR/velnonor-plates).
 * Requests are queued and answered in order on the imager's own thread through the callbacks that
 * Velnonor3DImager_new got; while connected it also reports its status every half second.
 * Compensation: BeginCompensation fails unless the plate file is on the imager. Each
 * RunCompensationPosition captures the current position and reports the next; after the last it
 * reports 100 (processing), then Complete. A position captured with the range lasers on is asked
 * for again; a first position captured with a focal length other than the imager's fails (-1) and
 * ends the compensation; any capture made before the temperature was stable fails the result. */
#include <dirent.h>
#include <pthread.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

typedef uint16_t wchar16;

typedef struct { wchar16 *SerialNumber, *IPAddress, *LastCompensationTime, *ServerVersion; bool HasRangeLasers;
                 int ImageWidth, ImageHeight; float Temperature; bool RangeLaserStatus, SystemReady, TemperatureStable;
                 uint16_t CompensationStatus; } Status;
typedef struct { wchar16 *SerialNumber, *IPAddress, *LastCompensationTime, *ServerVersion; bool HasRangeLasers;
                 int ImageWidth, ImageHeight, MinExposure, MaxExposure, MinIntensity, MaxIntensity;
                 uint16_t AvailableCameras; } Capabilities;
typedef struct { uint16_t Camera; int Width, Height; uint8_t *Pixels; } Image;
typedef struct { int Count; wchar16 **Items; } StringVector;
typedef struct { bool Success, Complete; int16_t Next; } CompensationResults;
typedef struct { bool Success; int CompensationVersion; } BeginResults;

typedef struct {
    void (*ErrorReceived)(const wchar16 *);
    void (*ImagerStatus)(Status *);
    void (*Capabilities)(Capabilities *);
    void (*SnapImage)(Image *);
    void *PointCloud;
    void (*AcquisitionComplete)(void);
    void (*SetRangeIndicatorsComplete)(bool);
    void *Diagnostic, *LogFile;
    void (*AvailableDotPlateDataFiles)(StringVector *);
    void (*AddDotPlateDataFile)(bool);
    void (*BeginCompensation)(BeginResults *);
    void (*RunCompensationPosition)(CompensationResults *);
    void *OptimalExposures, *SelfCalibrationCheck;
} Callbacks;

enum { GOOD = 0, BAD = 2, UNCOMPENSATED = 3 };
enum { RIGHT = 1, LEFT = 2 };
enum { WIDTH = 640, HEIGHT = 480, MIN_EXP = 5, MAX_EXP = 1000, MIN_INT = 5, MAX_INT = 100 };
enum { STATUS, CAPS, PLATES, ADD_PLATE, RANGE, BEGIN, RUN, SNAP };

typedef struct Req { int kind, a, b, c; char *text; struct Req *next; } Req;

typedef struct {
    Callbacks cb;
    pthread_t worker;
    pthread_mutex_t lock;
    pthread_cond_t wake;
    Req *head, *tail;
    bool stop, connected, lasers, unstable;
    struct timespec connectedAt;
    int position, last, lens;          /* position -1: no compensation under way */
    uint16_t compStatus;
    char lastCompensation[32];
} Imager;

static const char *env(const char *name, const char *dflt)
{
    const char *v = getenv(name);
    return v && *v ? v : dflt;
}
static const char *serial(void) { return env("VELNONOR_SERIAL", "A0500130200"); }
static const char *address(void) { return env("VELNONOR_ADDRESS", "127.0.0.1"); }

static const char *platesDir(void)
{
    static char dflt[512];
    snprintf(dflt, sizeof dflt, "%s/velnonor-plates", env("TMPDIR", "/tmp"));
    return env("VELNONOR_PLATES_DIR", dflt);
}

static int version(void)
{
    return strncmp(serial(), "A01", 3) == 0 ? 0 : strncmp(serial(), "A02", 3) == 0 ? 2 : 5;
}

static wchar16 *to16(const char *s)
{
    size_t n = strlen(s), o = 0;
    wchar16 *w = malloc((n + 1) * sizeof *w);
    for (const unsigned char *p = (const unsigned char *)s; *p;) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= more ? 0x3F >> more : 0x7F;
        while (more-- && (*p & 0xC0) == 0x80) c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) { c -= 0x10000; w[o++] = 0xD800 | (c >> 10); c = 0xDC00 | (c & 0x3FF); }
        w[o++] = c;
    }
    w[o] = 0;
    return w;
}

static char *to8(const wchar16 *w)
{
    size_t n = 0, o = 0;
    if (!w) return NULL;
    while (w[n]) n++;
    char *s = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) s[o++] = c;
        else if (c < 0x800) { s[o++] = 0xC0 | c >> 6; s[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { s[o++] = 0xE0 | c >> 12; s[o++] = 0x80 | ((c >> 6) & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
        else { s[o++] = 0xF0 | c >> 18; s[o++] = 0x80 | ((c >> 12) & 0x3F); s[o++] = 0x80 | ((c >> 6) & 0x3F); s[o++] = 0x80 | (c & 0x3F); }
    }
    s[o] = 0;
    return s;
}

static double msSince(struct timespec t)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (now.tv_sec - t.tv_sec) * 1e3 + (now.tv_nsec - t.tv_nsec) / 1e6;
}

/* Warm-up done: 0..1. */
static double warmth(Imager *im)
{
    double warmup = atof(env("VELNONOR_WARMUP_MS", "3000"));
    double f = warmup <= 0 ? 1 : msSince(im->connectedAt) / warmup;
    return f > 1 ? 1 : f;
}

static void reportError(Imager *im, const char *text)
{
    wchar16 *w = to16(text);
    im->cb.ErrorReceived(w);
    free(w);
}

static void sendStatus(Imager *im)
{
    wchar16 *sn = to16(serial()), *ip = to16(address()), *lc = to16(im->lastCompensation), *sv = to16("simulated");
    bool stable = warmth(im) >= 1;
    Status s = { sn, ip, lc, sv, true, WIDTH, HEIGHT, (float)(22 + 13 * warmth(im)), im->lasers,
                 stable && im->compStatus == GOOD, stable, im->compStatus };
    im->cb.ImagerStatus(&s);
    free(sn); free(ip); free(lc); free(sv);
}

static void sendCapabilities(Imager *im)
{
    wchar16 *sn = to16(serial()), *ip = to16(address()), *lc = to16(im->lastCompensation), *sv = to16("simulated");
    Capabilities c = { sn, ip, lc, sv, true, WIDTH, HEIGHT, MIN_EXP, MAX_EXP, MIN_INT, MAX_INT, LEFT | RIGHT };
    im->cb.Capabilities(&c);
    free(sn); free(ip); free(lc); free(sv);
}

static int compare(const void *a, const void *b) { return strcmp(*(char *const *)a, *(char *const *)b); }

/* The plate files on the imager, sorted; with `drop` set, the files of that plate serial are removed
 * instead (a name is "<plate serial>_<timestamp>.fdp"). */
static int listPlates(char ***names, const char *drop)
{
    int n = 0;
    DIR *d = opendir(platesDir());
    struct dirent *e;
    *names = NULL;
    while (d && (e = readdir(d))) {
        if (e->d_name[0] == '.') continue;
        if (drop) {
            size_t k = strlen(drop);
            if (strncmp(e->d_name, drop, k) == 0 && e->d_name[k] == '_') {
                char path[1024];
                snprintf(path, sizeof path, "%s/%s", platesDir(), e->d_name);
                remove(path);
            }
            continue;
        }
        *names = realloc(*names, (n + 1) * sizeof **names);
        (*names)[n++] = strdup(e->d_name);
    }
    if (d) closedir(d);
    qsort(*names, n, sizeof **names, compare);
    return n;
}

static void sendPlates(Imager *im)
{
    char **names;
    StringVector v = { listPlates(&names, NULL), NULL };
    v.Items = malloc((v.Count + 1) * sizeof *v.Items);
    for (int i = 0; i < v.Count; i++) v.Items[i] = to16(names[i]);
    im->cb.AvailableDotPlateDataFiles(&v);
    for (int i = 0; i < v.Count; i++) { free(v.Items[i]); free(names[i]); }
    free(v.Items); free(names);
}

/* Copies a non-empty, readable file onto the imager under its own name. */
static bool addPlate(const char *path)
{
    FILE *in = path ? fopen(path, "rb") : NULL;
    if (!in) return false;
    const char *name = strrchr(path, '/') ? strrchr(path, '/') + 1 : path;
    char *buf = NULL, target[1024];
    size_t n = 0, got;
    char chunk[4096];
    while ((got = fread(chunk, 1, sizeof chunk, in)) > 0) { buf = realloc(buf, n + got); memcpy(buf + n, chunk, got); n += got; }
    fclose(in);
    bool ok = n > 0 && *name;
    if (ok) {
        char *plate = strdup(name), *cut = strchr(plate, '_');
        if (cut) { *cut = 0; char **none; listPlates(&none, plate); }
        free(plate);
        mkdir(platesDir(), 0755);
        snprintf(target, sizeof target, "%s/%s", platesDir(), name);
        FILE *out = fopen(target, "wb");
        ok = out && fwrite(buf, 1, n, out) == n;
        if (out) fclose(out);
    }
    free(buf);
    return ok;
}

static void begin(Imager *im, const char *plate, int focalLength)
{
    char path[1024];
    struct stat st;
    snprintf(path, sizeof path, "%s/%s", platesDir(), plate ? plate : "");
    BeginResults r = { plate && *plate && !strchr(plate, '/') && stat(path, &st) == 0 && S_ISREG(st.st_mode), version() };
    int first = r.CompensationVersion == 5 ? 0 : 1;
    im->position = r.Success ? first : -1;
    im->last = first + (r.CompensationVersion == 0 ? 17 : r.CompensationVersion == 2 ? 23 : 25) - 1;
    im->lens = focalLength;
    im->unstable = false;
    im->cb.BeginCompensation(&r);
}

static void runPosition(Imager *im)
{
    CompensationResults r = { false, false, 0 };
    int first = version() == 5 ? 0 : 1;
    if (im->position < 0) { reportError(im, "No compensation has begun."); return; }
    if (im->position == first && im->lens != 0 && im->lens != atoi(env("VELNONOR_LENS_MM", "16"))) {
        im->position = -1;
        r.Next = -1;
        im->cb.RunCompensationPosition(&r);
        return;
    }
    if (!im->lasers) {
        im->unstable |= warmth(im) < 1;
        im->position++;
    }
    r.Next = im->position <= im->last ? im->position : 100;
    im->cb.RunCompensationPosition(&r);
    if (r.Next != 100) return;
    /* Processing: the result follows from the captures. */
    time_t now = time(NULL);
    im->position = -1;
    im->compStatus = im->unstable ? BAD : GOOD;
    strftime(im->lastCompensation, sizeof im->lastCompensation, "%m/%d/%Y %H:%M:%S", localtime(&now));
    r.Complete = true;
    r.Success = !im->unstable;
    im->cb.RunCompensationPosition(&r);
    sendStatus(im);
}

/* One frame from each camera asked for (left, then right); brightness follows exposure and
 * intensity, and a frame takes its exposure time in ms. */
static void snap(Imager *im, int exposure, int intensity, int cameras)
{
    exposure = exposure < MIN_EXP ? MIN_EXP : exposure > MAX_EXP ? MAX_EXP : exposure;
    intensity = intensity < MIN_INT ? MIN_INT : intensity > MAX_INT ? MAX_INT : intensity;
    int level = 255.0 * exposure * intensity / (50.0 * MAX_INT);
    Image img = { 0, WIDTH, HEIGHT, malloc(WIDTH * HEIGHT) };
    memset(img.Pixels, level > 255 ? 255 : level, WIDTH * HEIGHT);
    for (int cam = LEFT; cam >= RIGHT; cam--) {
        if (!(cameras & cam)) continue;
        usleep(exposure * 1000);
        img.Camera = cam;
        im->cb.SnapImage(&img);
    }
    free(img.Pixels);
    im->cb.AcquisitionComplete();
}

static void handle(Imager *im, Req *r)
{
    if (r->kind != STATUS && !im->connected) { reportError(im, "The imager is not connected."); return; }
    switch (r->kind) {
    case STATUS: if (im->connected) sendStatus(im); break;
    case CAPS: sendCapabilities(im); break;
    case PLATES: sendPlates(im); break;
    case ADD_PLATE: im->cb.AddDotPlateDataFile(addPlate(r->text)); break;
    case RANGE: im->lasers = r->a; im->cb.SetRangeIndicatorsComplete(im->lasers); sendStatus(im); break;
    case BEGIN: begin(im, r->text, r->a); break;
    case RUN: runPosition(im); break;
    case SNAP: snap(im, r->b, r->c, r->a); break;
    }
}

static void *work(void *arg)
{
    Imager *im = arg;
    pthread_mutex_lock(&im->lock);
    while (!im->stop) {
        if (!im->head) {
            struct timespec until;
            clock_gettime(CLOCK_REALTIME, &until);
            until.tv_nsec += 500000000;
            if (until.tv_nsec >= 1000000000) { until.tv_sec++; until.tv_nsec -= 1000000000; }
            if (pthread_cond_timedwait(&im->wake, &im->lock, &until) != 0 && !im->head && !im->stop && im->connected) {
                pthread_mutex_unlock(&im->lock);
                sendStatus(im);
                pthread_mutex_lock(&im->lock);
            }
            continue;
        }
        Req *r = im->head;
        im->head = r->next;
        if (!im->head) im->tail = NULL;
        pthread_mutex_unlock(&im->lock);
        handle(im, r);
        free(r->text);
        free(r);
        pthread_mutex_lock(&im->lock);
    }
    pthread_mutex_unlock(&im->lock);
    return NULL;
}

static void post(Imager *im, int kind, int a, int b, int c, const wchar16 *text)
{
    Req *r = calloc(1, sizeof *r);
    *r = (Req){ kind, a, b, c, to8(text), NULL };
    pthread_mutex_lock(&im->lock);
    if (im->tail) im->tail->next = r; else im->head = r;
    im->tail = r;
    pthread_cond_signal(&im->wake);
    pthread_mutex_unlock(&im->lock);
}

Imager *Velnonor3DImager_new(const Callbacks *cb)
{
    Imager *im = calloc(1, sizeof *im);
    im->cb = *cb;
    im->position = -1;
    im->compStatus = UNCOMPENSATED;
    pthread_mutex_init(&im->lock, NULL);
    pthread_cond_init(&im->wake, NULL);
    pthread_create(&im->worker, NULL, work, im);
    return im;
}

/* Stops the imager's thread. Called on that thread (from a callback), the thread is left to end
 * by itself and the imager is not freed. */
void Velnonor3DImager_delete(Imager *im)
{
    pthread_mutex_lock(&im->lock);
    im->stop = true;
    pthread_cond_signal(&im->wake);
    pthread_mutex_unlock(&im->lock);
    if (pthread_equal(pthread_self(), im->worker)) { pthread_detach(im->worker); return; }
    pthread_join(im->worker, NULL);
    while (im->head) { Req *r = im->head; im->head = r->next; free(r->text); free(r); }
    free(im);
}

/* Takes the imager's serial number or address; a name ending in '*' matches serials that start
 * with the rest. */
bool Velnonor3DImager_Connect(Imager *im, const wchar16 *name)
{
    char *n = to8(name);
    size_t k = n ? strlen(n) : 0;
    bool ok = n && (strcmp(n, serial()) == 0 || strcmp(n, address()) == 0
                    || (k > 1 && n[k - 1] == '*' && strncmp(n, serial(), k - 1) == 0));
    free(n);
    pthread_mutex_lock(&im->lock);
    if (ok && !im->connected) {
        clock_gettime(CLOCK_MONOTONIC, &im->connectedAt);
        im->lasers = false;
    }
    im->connected = ok;
    pthread_mutex_unlock(&im->lock);
    if (ok) post(im, STATUS, 0, 0, 0, NULL);
    return ok;
}

bool Velnonor3DImager_IsConnected(Imager *im)
{
    pthread_mutex_lock(&im->lock);
    bool c = im->connected;
    pthread_mutex_unlock(&im->lock);
    return c;
}

void Velnonor3DImager_GetCapabilities(Imager *im) { post(im, CAPS, 0, 0, 0, NULL); }
void Velnonor3DImager_AvailableDotPlateDataFiles(Imager *im) { post(im, PLATES, 0, 0, 0, NULL); }
void Velnonor3DImager_AddDotPlateDataFile(Imager *im, const wchar16 *path) { post(im, ADD_PLATE, 0, 0, 0, path); }
void Velnonor3DImager_SetRangeIndicators(Imager *im, bool on) { post(im, RANGE, on, 0, 0, NULL); }
void Velnonor3DImager_BeginCompensation(Imager *im, const wchar16 *plate, int focalLength) { post(im, BEGIN, focalLength, 0, 0, plate); }
void Velnonor3DImager_RunCompensationPosition(Imager *im) { post(im, RUN, 0, 0, 0, NULL); }
/* Finding targets in the frames is not simulated, so `targets` changes nothing. */
void Velnonor3DImager_GetSnapImage(Imager *im, bool targets, int exposure, int intensity, uint16_t cameras)
{
    (void)targets;
    post(im, SNAP, cameras, exposure, intensity, NULL);
}

static void *discover(void *found)
{
    wchar16 *sn = to16(serial()), *ip = to16(address()), *empty = to16("");
    Status s = { sn, ip, empty, empty, true, WIDTH, HEIGHT, 22, false, false, false, UNCOMPENSATED };
    ((void (*)(Status *))found)(&s);
    free(sn); free(ip); free(empty);
    return NULL;
}

/* Network search: the simulated imager answers, on a thread of its own. */
void FindVelnonor3DImagers(void (*imagerFound)(Status *))
{
    pthread_t t;
    if (pthread_create(&t, NULL, discover, (void *)imagerFound) == 0) pthread_detach(t);
}
