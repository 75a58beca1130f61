/* Stand-in for DPSDriverLib.dll, the audio-enhancement driver library.
 * A plain stand-in so the app's code runs on Linux; not the real thing: it
 * processes no audio. It keeps the settings the app sets, lists output devices
 * from DPSDevices.txt beside this library, and makes up analyser (RTA) values. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define LOG(fmt, ...) fprintf(stderr, "DPSDriverLib: " fmt "\n", ##__VA_ARGS__)
#define NAME_LEN 40   /* UTF-16 units in the app's name buffer, NUL included */
#define MAX_DEVS 32
#define BANDS 16

static int dpsEnabled, swEnabled, hpEnabled, hpMode, kidSafe, rtaEnabled;
static float swGain = 1.0f;
static uint16_t curDevice[NAME_LEN];
static char *presetBuf, presetName[1024], swProfileName[1024];
static int fcKnob[BANDS], qKnob[BANDS], gKnob[BANDS];
static int ylimEnabled, ylimSoftClip, w1Enabled;
static float ylimInGain, ylimThresh, ylimCeiling, ylimRelease, w1Thresh, w1Ceil, w1Release;
static char devices[MAX_DEVS][256];

/* Reads DPSDevices.txt from this library's folder; returns the number of names. */
static int load_devices(void)
{
    Dl_info info;
    char path[4096], line[256];
    int n = 0;
    if (!dladdr((void *)load_devices, &info) || !info.dli_fname) return 0;
    snprintf(line, sizeof line, "%s", info.dli_fname);
    snprintf(path, sizeof path, "%s/DPSDevices.txt", dirname(line));
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    while (n < MAX_DEVS && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0]) strcpy(devices[n++], line);
    }
    fclose(f);
    return n;
}

/* UTF-8 to NUL-terminated UTF-16, at most NAME_LEN - 1 units. */
static void utf8_to_utf16(const char *s, uint16_t *out)
{
    const unsigned char *p = (const unsigned char *)s;
    int n = 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        else if (c >= 0x80) c = 0xFFFD;           /* stray continuation byte */
        for (; more && (*p & 0xC0) == 0x80; more--) c = (c << 6) | (*p++ & 0x3F);
        if (more) c = 0xFFFD;                     /* truncated sequence */
        if (c >= 0x10000) {
            if (n + 2 > NAME_LEN - 1) break;
            c -= 0x10000;
            out[n++] = 0xD800 | (c >> 10);
            out[n++] = 0xDC00 | (c & 0x3FF);
        } else {
            if (n + 1 > NAME_LEN - 1) break;
            out[n++] = c;
        }
    }
    out[n] = 0;
}

static int u16eq(const uint16_t *a, const uint16_t *b)
{
    while (*a && *a == *b) a++, b++;
    return *a == *b;
}

void *DPSDriverLib_Create(void) { LOG("Create"); return malloc(16); }
void DPSDriverLib_Destroy(void *dps) { LOG("Destroy"); free(dps); }

int DPSDriverLib_ConfigureDrivers(void *dps, const char *appId, const char *licFile, int setMaxVol, int isFixed)
{
    int n = load_devices();
    LOG("ConfigureDrivers setMaxVol=%d isFixed=%d: %d devices -> %d", setMaxVol, isFixed, n, n ? 0 : 1005);
    return n ? 0 : 1005;
}

void DPSDriverLib_RestoreDrivers(void *dps) { LOG("RestoreDrivers"); }

void DPSDriverLib_GetDeviceNameAtIndex(void *dps, int idx, uint16_t *name)
{
    int n = load_devices();
    if (idx >= 0 && idx < n) utf8_to_utf16(devices[idx], name);
    else name[0] = 0;
}

int DPSDriverLib_SetOutputDevice(void *dps, const uint16_t *name)
{
    uint16_t dev[NAME_LEN];
    int i, n = load_devices();
    for (i = 0; i < NAME_LEN - 1 && name && name[i]; i++) curDevice[i] = name[i];
    curDevice[i] = 0;
    for (i = 0; i < n; i++) {
        utf8_to_utf16(devices[i], dev);
        if (u16eq(dev, curDevice)) { LOG("SetOutputDevice \"%s\"", devices[i]); return 1; }
    }
    LOG("SetOutputDevice: name not in the device list");
    return 0;
}

int DPSDriverLib_DPSGetDPSEnabled(void) { return dpsEnabled; }
void DPSDriverLib_DPSSetDPSEnabled(int e) { dpsEnabled = e; LOG("DPSSetDPSEnabled %d", e); }

int DPSDriverLib_DPSLoadPreset(const char *fname)
{
    snprintf(presetName, sizeof presetName, "%s", fname ? fname : "");
    LOG("DPSLoadPreset \"%s\"", presetName);
    return 0;
}

int DPSDriverLib_DPSLoadPresetBuf(const char *buf, int length)
{
    free(presetBuf);
    presetBuf = strdup(buf ? buf : "");
    LOG("DPSLoadPresetBuf length=%d", length);
    return 0;
}

int DPSDriverLib_DPSLoadStereoWidenProfile(const char *fname)
{
    snprintf(swProfileName, sizeof swProfileName, "%s", fname ? fname : "");
    LOG("DPSLoadStereoWidenProfile \"%s\"", swProfileName);
    return 0;
}

int DPSDriverLib_DPSGetStereoWidenEnabled(void) { return swEnabled; }
void DPSDriverLib_DPSSetStereoWidenEnabled(int e) { swEnabled = e; LOG("DPSSetStereoWidenEnabled %d", e); }
float DPSDriverLib_DPSGetStereoWidenGain(void) { return swGain; }
void DPSDriverLib_DPSSetStereoWidenGain(float g) { swGain = g; LOG("DPSSetStereoWidenGain %g", g); }
float DPSDriverLib_DPSGetStereoWidenGain_dB(void) { return swGain > 0 ? 20 * log10f(swGain) : -120; }
void DPSDriverLib_DPSSetStereoWidenGain_dB(float dB) { swGain = powf(10, dB / 20); LOG("DPSSetStereoWidenGain_dB %g", dB); }
int DPSDriverLib_DPSGetKidSafeEnabled(void) { return kidSafe; }
void DPSDriverLib_DPSSetKidSafeEnabled(int e) { kidSafe = e; LOG("DPSSetKidSafeEnabled %d", e); }

void DPSDriverLib_FcKnobMoved(int i, int v) { if (i >= 0 && i < BANDS) fcKnob[i] = v; LOG("FcKnobMoved %d %d", i, v); }
void DPSDriverLib_QKnobMoved(int i, int v) { if (i >= 0 && i < BANDS) qKnob[i] = v; LOG("QKnobMoved %d %d", i, v); }
void DPSDriverLib_GKnobMoved(int i, int v) { if (i >= 0 && i < BANDS) gKnob[i] = v; LOG("GKnobMoved %d %d", i, v); }
int DPSDriverLib_GetFcKnob(int i) { return i >= 0 && i < BANDS ? fcKnob[i] : 0; }
int DPSDriverLib_GetQKnob(int i) { return i >= 0 && i < BANDS ? qKnob[i] : 0; }
int DPSDriverLib_GetGKnob(int i) { return i >= 0 && i < BANDS ? gKnob[i] : 0; }

void DPSDriverLib_YLimSetEnabled(int e) { ylimEnabled = e; LOG("YLimSetEnabled %d", e); }
void DPSDriverLib_YLimSetInputGain(float g) { ylimInGain = g; LOG("YLimSetInputGain %g", g); }
void DPSDriverLib_YLimSetThreshold(float t) { ylimThresh = t; LOG("YLimSetThreshold %g", t); }
void DPSDriverLib_YLimSetCeiling(float a) { ylimCeiling = a; LOG("YLimSetCeiling %g", a); }
void DPSDriverLib_YLimSetReleaseTime(float t) { ylimRelease = t; LOG("YLimSetReleaseTime %g", t); }
void DPSDriverLib_YLimEnableSoftClip(int e) { ylimSoftClip = e; LOG("YLimEnableSoftClip %d", e); }
void DPSDriverLib_W1FastLimSetEnabled(int e) { w1Enabled = e; LOG("W1FastLimSetEnabled %d", e); }
void DPSDriverLib_W1FastLimSetInputs(float thresh, float ceil, float release)
{
    w1Thresh = thresh; w1Ceil = ceil; w1Release = release;
    LOG("W1FastLimSetInputs %g %g %g", thresh, ceil, release);
}

void DPSSetHeadphonesEnabled(int e) { hpEnabled = e; LOG("DPSSetHeadphonesEnabled %d", e); }
int DPSGetHeadphonesEnabled(void) { return hpEnabled; }
void DPSSetHeadphonesMode(int m) { hpMode = m; LOG("DPSSetHeadphonesMode %d", m); }
int DPSGetHeadphonesMode(void) { return hpMode; }

void DPSDriverLib_SetRtaEnabled(int e) { rtaEnabled = e; LOG("SetRtaEnabled %d", e); }

/* 30 bars of power from a made-up moving signal: level x in 0..1 maps to -80..0 dB. */
int DPSDriverLib_GetRtaValues(float *vals)
{
    struct timespec ts;
    if (!rtaEnabled || !vals) return 0;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    double t = ts.tv_sec % 100000 + ts.tv_nsec * 1e-9, w = 2 * M_PI;
    for (int i = 0; i < 30; i++) {
        double x = 0.5 + 0.25 * sin(w * (0.7 * t + i / 10.0))
                       + 0.15 * sin(w * (1.3 * t - i / 7.0))
                       + 0.10 * sin(w * (0.3 * t + i / 3.0));
        vals[i] = (float)pow(10, (x * 80 - 80) / 10);
    }
    return 30;
}
