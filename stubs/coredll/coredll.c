/*
 * coredll.c - a stand-in for Windows CE's coredll.dll, for running the operator panel
 * (WildfireOcpGui) on Linux under Mono.
 *
 * Built into libcoredll.so; Mono reaches it through the App.config dllmap
 * <dllmap dll="i:coredll.dll" target="libcoredll.so" />. Only the functions the panel calls are
 * here, with the argument types of its DllImport declarations (strings arrive as UTF-8, a bool as
 * a 4-byte int, ref/out arguments and arrays as pointers, the serial-port handles as int).
 *
 * What each function does here:
 *
 *   waveOutSetVolume / waveOutGetVolume
 *       Keep the 32-bit level (left channel in the low word, right in the high word) exactly as
 *       set and hand it back unchanged. The level starts at 0xFFFFFFFF (full), as a device
 *       fresh from power-on. Both return 0 (MMSYSERR_NOERROR).
 *
 *   PlaySound
 *       With SND_MEMORY the argument is a whole RIFF WAVE image; its size is taken from the RIFF
 *       header, the bytes are copied before returning (the caller may free its buffer while an
 *       SND_ASYNC sound "plays"), and since this machine has no speaker the sound is reported as
 *       one line on standard error: bytes, channels, rate, bits. A NULL sound stops (drops) the
 *       current one. File names, aliases and resources are not played (the panel only uses
 *       SND_MEMORY): one line on standard error, returns FALSE.
 *
 *   GlobalMemoryStatus / GetSystemMemoryDivision
 *       Real figures of this machine (sysinfo, sysconf, getrlimit, /proc/self/statm), each
 *       clipped to 32 bits. Physical = RAM, page file = RAM + swap, virtual = this process's
 *       address-space limit (RLIMIT_AS, unlimited clips to 0xFFFFFFFF) less its current size.
 *       The division reports no object store (0 store pages), all RAM pages as program RAM and
 *       the page size.
 *
 *   GetDiskFreeSpaceEx
 *       The device's card: "\Hard Disk" (also "\.\Hard Disk", any case, with either slash, or
 *       any folder below it) is the Linux folder "/Hard Disk", which is where
 *       MONO_IOMAP=all puts the panel's "\Hard Disk\..." files. The card holds
 *       $OCP_CARD_BYTES bytes (default 16777216, the 16 MiB of a good image's partition); the
 *       sizes of all files below the folder (nftw, not following links) are in use. Free =
 *       max(0, size - used) goes to both free outputs, size to the total. A missing folder is
 *       an empty card. Returns TRUE; any other path is not a volume here: FALSE, outputs 0.
 *
 *   GradientFill
 *       Under Mono, Graphics.GetHdc() hands out libgdiplus's GpGraphics pointer, so each
 *       GRADIENT_RECT is filled with a two-colour linear gradient brush through libgdiplus's flat
 *       API (loaded with dlopen): mode 0 (GRADIENT_FILL_RECT_H) left to right, mode 1
 *       (GRADIENT_FILL_RECT_V) top to bottom. Colours are the high bytes of the 16-bit
 *       TRIVERTEX channels, painted opaque as GDI does. The right and bottom edges are
 *       exclusive; empty rectangles draw nothing. Triangle mode is not supported (FALSE).
 *
 *   TouchCalibrate
 *       Stands in for the system's touch calibration program. There is no pen, so it "reads"
 *       the five crosshairs (centre, then top-left, bottom-left, bottom-right, top-right, an
 *       eighth of the screen in from each edge, on a 480 x 640 screen) through an ideal panel
 *       whose 12-bit readings span the screen, and stores them as CE does:
 *       HKLM\HARDWARE\DEVICEMAP\TOUCH, value CalibrationData, a string "x,y x,y x,y x,y x,y".
 *       It writes Mono's file-backed registry, whose LocalMachine hive is the folder
 *       $MONO_REGISTRY_PATH/LocalMachine, else /etc/mono/registry/LocalMachine, one lower-cased
 *       folder per key, values in values.xml (the key holds no other value). Returns TRUE,
 *       FALSE if the file cannot be written. Mono caches a registry key once a process has read it, so a process
 *       sees the value as it was when it first opened the key.
 *
 *   CreateFile / WriteFile / ReadFile / CloseHandle
 *       Only the serial touch controller "TCH2:" (any case) exists; other names give
 *       INVALID_HANDLE_VALUE. The port is opened by one user at a time and its handle is never 0
 *       or -1. The controller takes commands framed SOH ... CR and answers SOH status CR
 *       (status '0' = done, '1' = failed/unknown command):
 *           SOH 'C' '3' CR   start a three-target calibration  -> 01 30 0D
 *           SOH 'R' CR       reset (ends any calibration)       -> 01 30 0D
 *       While calibrating, each target answers one touch report 01 s 0D, s = '1' accepted,
 *       '0' off target, '2' too short. ReadFile never waits: it returns what the controller
 *       has sent so far, 0 bytes if nothing (TRUE either way).
 *       When a target counts as touched (there is no pen): each read that finds nothing waiting
 *       is one poll of the pen; the poll after an empty one finds an accepted touch. So with the
 *       panel's one-second polling each target is touched on the second poll.
 *       With OCP_TOUCH_ABSENT=1 (any value but empty or 0, read when the port is opened) the port
 *       opens but no controller answers: writes are taken, every read returns 0 bytes.
 *
 * Environment variables read: OCP_CARD_BYTES, OCP_TOUCH_ABSENT, and Mono's own
 * MONO_REGISTRY_PATH.
 *
 * Build: cc -shared -fPIC -O2 -Wall -pthread -o libcoredll.so coredll.c
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <ftw.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/resource.h>
#include <sys/stat.h>
#include <sys/sysinfo.h>
#include <unistd.h>

typedef int BOOL;
typedef uint32_t DWORD;
#define TRUE 1
#define FALSE 0

#define EXPORT __attribute__((visibility("default")))

static DWORD clip32(uint64_t v)
{
    return v > 0xFFFFFFFFull ? 0xFFFFFFFFu : (DWORD)v;
}

/* ------------------------------------------------------------------ wave-out volume */

static DWORD g_volume = 0xFFFFFFFFu;

EXPORT int waveOutSetVolume(void *hwo, DWORD volume)
{
    (void)hwo;
    __atomic_store_n(&g_volume, volume, __ATOMIC_SEQ_CST);
    return 0;                                       /* MMSYSERR_NOERROR */
}

EXPORT int waveOutGetVolume(void *hwo, DWORD *volume)
{
    (void)hwo;
    if (volume == NULL)
        return 11;                                  /* MMSYSERR_INVALPARAM */
    *volume = __atomic_load_n(&g_volume, __ATOMIC_SEQ_CST);
    return 0;
}

/* ------------------------------------------------------------------ PlaySound */

#define SND_ASYNC    0x0001
#define SND_MEMORY   0x0004
#define SND_LOOP     0x0008
#define SND_RESOURCE 0x00040004
#define RIFF_MAX     (256u * 1024 * 1024)

static void *g_playing;                             /* copy of the sound now "playing" */

static uint32_t le32(const unsigned char *p)
{
    return p[0] | (p[1] << 8) | (p[2] << 16) | ((uint32_t)p[3] << 24);
}

static uint16_t le16(const unsigned char *p)
{
    return (uint16_t)(p[0] | (p[1] << 8));
}

EXPORT BOOL PlaySound(const void *sound, void *hmod, int flags)
{
    const unsigned char *p = sound;
    uint32_t total, off;
    unsigned channels = 0, rate = 0, bits = 0, format = 0;
    unsigned char *copy;
    (void)hmod;

    if (sound == NULL) {                            /* stop the current sound */
        free(__atomic_exchange_n(&g_playing, NULL, __ATOMIC_ACQ_REL));
        return TRUE;
    }
    if ((flags & SND_RESOURCE) == SND_RESOURCE || !(flags & SND_MEMORY)) {
        fprintf(stderr, "coredll: PlaySound: only SND_MEMORY sounds are played here (flags 0x%x)\n",
                (unsigned)flags);
        errno = ENOTSUP;
        return FALSE;
    }
    if (memcmp(p, "RIFF", 4) != 0 || memcmp(p + 8, "WAVE", 4) != 0
        || le32(p + 4) < 4 || le32(p + 4) > RIFF_MAX - 8) {
        fprintf(stderr, "coredll: PlaySound: not a RIFF WAVE image\n");
        errno = EINVAL;
        return FALSE;
    }
    total = 8 + le32(p + 4);
    for (off = 12; off + 8 <= total; ) {
        uint32_t len = le32(p + off + 4);
        if (memcmp(p + off, "fmt ", 4) == 0 && len >= 16 && off + 8 + len <= total) {
            format = le16(p + off + 8);
            channels = le16(p + off + 10);
            rate = le32(p + off + 12);
            bits = le16(p + off + 22);
            break;
        }
        if (len > total - off - 8)
            break;
        off += 8 + len + (len & 1);
    }

    copy = malloc(total);
    if (copy == NULL) {
        errno = ENOMEM;
        return FALSE;
    }
    memcpy(copy, p, total);
    free(__atomic_exchange_n(&g_playing, copy, __ATOMIC_ACQ_REL));

    fprintf(stderr, "coredll: PlaySound: %u bytes, %s%u ch, %u Hz, %u bit%s%s (no speaker)\n",
            total, format == 1 ? "" : (format ? "non-PCM, " : "no fmt chunk, "),
            channels, rate, bits,
            (flags & SND_ASYNC) ? ", async" : "", (flags & SND_LOOP) ? ", loop" : "");
    return TRUE;
}

/* ------------------------------------------------------------------ memory */

typedef struct {
    DWORD dwLength;
    DWORD dwMemoryLoad;
    DWORD dwTotalPhys;
    DWORD dwAvailPhys;
    DWORD dwTotalPageFile;
    DWORD dwAvailPageFile;
    DWORD dwTotalVirtual;
    DWORD dwAvailVirtual;
} MEMORYSTATUS;

EXPORT void GlobalMemoryStatus(MEMORYSTATUS *ms)
{
    struct sysinfo si;
    struct rlimit rl;
    uint64_t unit, total, avail, vtotal, vsize = 0;
    unsigned long pages;
    FILE *f;

    if (ms == NULL)
        return;
    memset(ms, 0, sizeof *ms);
    ms->dwLength = sizeof *ms;
    if (sysinfo(&si) != 0)
        return;
    unit = si.mem_unit ? si.mem_unit : 1;
    total = (uint64_t)si.totalram * unit;
    avail = (uint64_t)si.freeram * unit;

    vtotal = UINT64_MAX;
    if (getrlimit(RLIMIT_AS, &rl) == 0 && rl.rlim_cur != RLIM_INFINITY)
        vtotal = rl.rlim_cur;
    f = fopen("/proc/self/statm", "r");
    if (f != NULL) {
        if (fscanf(f, "%lu", &pages) == 1)
            vsize = (uint64_t)pages * (uint64_t)sysconf(_SC_PAGESIZE);
        fclose(f);
    }

    ms->dwMemoryLoad = total ? (DWORD)((total - avail) * 100 / total) : 0;
    ms->dwTotalPhys = clip32(total);
    ms->dwAvailPhys = clip32(avail);
    ms->dwTotalPageFile = clip32(total + (uint64_t)si.totalswap * unit);
    ms->dwAvailPageFile = clip32(avail + (uint64_t)si.freeswap * unit);
    ms->dwTotalVirtual = clip32(vtotal);
    ms->dwAvailVirtual = clip32(vtotal > vsize ? vtotal - vsize : 0);
}

EXPORT BOOL GetSystemMemoryDivision(DWORD *storePages, DWORD *ramPages, DWORD *pageSize)
{
    long ps = sysconf(_SC_PAGESIZE), np = sysconf(_SC_PHYS_PAGES);

    if (storePages)
        *storePages = 0;                            /* no RAM set aside for an object store */
    if (ramPages)
        *ramPages = np > 0 ? clip32((uint64_t)np) : 0;
    if (pageSize)
        *pageSize = ps > 0 ? clip32((uint64_t)ps) : 4096;
    return TRUE;
}

/* ------------------------------------------------------------------ card free space */

#define CARD_BYTES_DEFAULT 16777216ull
#define CARD_DIR           "/Hard Disk"

static _Thread_local uint64_t t_used;

static int add_file(const char *path, const struct stat *sb, int type, struct FTW *ftw)
{
    (void)path; (void)ftw;
    if (type == FTW_F && sb->st_size > 0)
        t_used += (uint64_t)sb->st_size;
    return 0;
}

/* "\Hard Disk", "\.\Hard Disk\", "/hard disk/x", ... or a path under the card folder itself. */
static int is_card_path(const char *path)
{
    const char *dir = CARD_DIR;
    size_t n = strlen(dir);
    const char *p = path;

    if (strncmp(path, dir, n) == 0 && (path[n] == '\0' || path[n] == '/'))
        return 1;
    while (*p == '\\' || *p == '/')
        p++;
    if (p[0] == '.' && (p[1] == '\\' || p[1] == '/'))
        for (p += 1; *p == '\\' || *p == '/'; p++)
            ;
    return strncasecmp(p, "Hard Disk", 9) == 0 && (p[9] == '\0' || p[9] == '\\' || p[9] == '/');
}

EXPORT BOOL GetDiskFreeSpaceEx(const char *dir, uint64_t *freeToCaller, uint64_t *totalBytes,
                               uint64_t *totalFree)
{
    uint64_t size = CARD_BYTES_DEFAULT, used, avail;
    const char *env = getenv("OCP_CARD_BYTES");
    char *end;

    if (dir == NULL || !is_card_path(dir)) {
        if (freeToCaller) *freeToCaller = 0;
        if (totalBytes) *totalBytes = 0;
        if (totalFree) *totalFree = 0;
        errno = ENOENT;
        return FALSE;
    }
    if (env && *env) {
        unsigned long long v;
        errno = 0;
        v = strtoull(env, &end, 0);
        if (errno == 0 && *end == '\0' && env[0] != '-')
            size = v;
    }
    t_used = 0;
    nftw(CARD_DIR, add_file, 16, FTW_PHYS);       /* a missing folder leaves 0 in use */
    used = t_used;
    avail = size > used ? size - used : 0;

    if (freeToCaller) *freeToCaller = avail;
    if (totalBytes) *totalBytes = size;
    if (totalFree) *totalFree = avail;
    return TRUE;
}

/* ------------------------------------------------------------------ GradientFill */

typedef struct { int32_t x, y; uint16_t Red, Green, Blue, Alpha; } TRIVERTEX;
typedef struct { DWORD UpperLeft, LowerRight; } GRADIENT_RECT;
typedef struct { int32_t X, Y, Width, Height; } GpRect;

#define GDIP_OK          0
#define GDIP_OBJECT_BUSY 4
#define WRAP_TILE_FLIP_XY 3

typedef int (*CreateLineBrushFromRectI_t)(const GpRect *, DWORD, DWORD, int, int, void **);
typedef int (*FillRectangleI_t)(void *, void *, int32_t, int32_t, int32_t, int32_t);
typedef int (*DeleteBrush_t)(void *);
typedef int (*GetDC_t)(void *, void **);
typedef int (*ReleaseDC_t)(void *, void *);

static struct {
    CreateLineBrushFromRectI_t createLineBrush;
    FillRectangleI_t fillRect;
    DeleteBrush_t deleteBrush;
    GetDC_t getDC;
    ReleaseDC_t releaseDC;
} gdip;
static pthread_once_t gdip_once = PTHREAD_ONCE_INIT;

static void gdip_load(void)
{
    void *h = dlopen("libgdiplus.so.0", RTLD_NOW);
    if (h == NULL)
        h = dlopen("libgdiplus.so", RTLD_NOW);
    if (h == NULL) {
        fprintf(stderr, "coredll: GradientFill: %s\n", dlerror());
        return;
    }
    gdip.createLineBrush = (CreateLineBrushFromRectI_t)dlsym(h, "GdipCreateLineBrushFromRectI");
    gdip.fillRect = (FillRectangleI_t)dlsym(h, "GdipFillRectangleI");
    gdip.deleteBrush = (DeleteBrush_t)dlsym(h, "GdipDeleteBrush");
    gdip.getDC = (GetDC_t)dlsym(h, "GdipGetDC");
    gdip.releaseDC = (ReleaseDC_t)dlsym(h, "GdipReleaseDC");
}

static DWORD argb(const TRIVERTEX *v)
{
    return 0xFF000000u | ((DWORD)(v->Red >> 8) << 16) | ((DWORD)(v->Green >> 8) << 8)
           | (DWORD)(v->Blue >> 8);
}

EXPORT BOOL GradientFill(void *hdc, const TRIVERTEX *vert, DWORD nVert, const GRADIENT_RECT *mesh,
                         DWORD nMesh, DWORD mode)
{
    DWORD i;

    if (hdc == NULL || (nVert && vert == NULL) || (nMesh && mesh == NULL) || mode > 1) {
        errno = EINVAL;
        return FALSE;
    }
    pthread_once(&gdip_once, gdip_load);
    if (!gdip.createLineBrush || !gdip.fillRect || !gdip.deleteBrush) {
        errno = ENOSYS;
        return FALSE;
    }
    for (i = 0; i < nMesh; i++) {
        const TRIVERTEX *a, *b;
        GpRect r;
        DWORD c0, c1;
        void *brush = NULL;
        int st;

        if (mesh[i].UpperLeft >= nVert || mesh[i].LowerRight >= nVert) {
            errno = EINVAL;
            return FALSE;
        }
        a = &vert[mesh[i].UpperLeft];
        b = &vert[mesh[i].LowerRight];
        r.X = a->x < b->x ? a->x : b->x;
        r.Y = a->y < b->y ? a->y : b->y;
        r.Width = (a->x < b->x ? b->x : a->x) - r.X;
        r.Height = (a->y < b->y ? b->y : a->y) - r.Y;
        if (r.Width <= 0 || r.Height <= 0)
            continue;
        /* the colour of the vertex on the left (mode 0) or top (mode 1) starts the gradient */
        if ((mode == 0 && a->x <= b->x) || (mode == 1 && a->y <= b->y)) {
            c0 = argb(a); c1 = argb(b);
        } else {
            c0 = argb(b); c1 = argb(a);
        }
        if (gdip.createLineBrush(&r, c0, c1, (int)mode, WRAP_TILE_FLIP_XY, &brush) != GDIP_OK) {
            errno = EINVAL;
            return FALSE;
        }
        st = gdip.fillRect(hdc, brush, r.X, r.Y, r.Width, r.Height);
        if (st == GDIP_OBJECT_BUSY && gdip.getDC && gdip.releaseDC) {
            /* the graphics is held by GetHdc: let go for the fill, then hold it again */
            void *again = NULL;
            gdip.releaseDC(hdc, hdc);
            st = gdip.fillRect(hdc, brush, r.X, r.Y, r.Width, r.Height);
            gdip.getDC(hdc, &again);
        }
        gdip.deleteBrush(brush);
        if (st != GDIP_OK) {
            errno = EINVAL;
            return FALSE;
        }
    }
    return TRUE;
}

/* ------------------------------------------------------------------ TouchCalibrate */

#define SCREEN_W 480
#define SCREEN_H 640

static int mkdirs(char *path)                      /* mkdir -p; path is modified and restored */
{
    char *s;
    for (s = path + 1; *s; s++) {
        if (*s != '/')
            continue;
        *s = '\0';
        if (mkdir(path, 0755) != 0 && errno != EEXIST) {
            *s = '/';
            return -1;
        }
        *s = '/';
    }
    return (mkdir(path, 0755) != 0 && errno != EEXIST) ? -1 : 0;
}

EXPORT BOOL TouchCalibrate(void)
{
    /* crosshairs: centre, top-left, bottom-left, bottom-right, top-right */
    static const int pts[5][2] = {
        { SCREEN_W / 2, SCREEN_H / 2 },
        { SCREEN_W / 8, SCREEN_H / 8 },
        { SCREEN_W / 8, SCREEN_H - SCREEN_H / 8 },
        { SCREEN_W - SCREEN_W / 8, SCREEN_H - SCREEN_H / 8 },
        { SCREEN_W - SCREEN_W / 8, SCREEN_H / 8 },
    };
    const char *root = getenv("MONO_REGISTRY_PATH");
    char dir[4096], file[4200], data[128];
    size_t dl = 0;
    FILE *f;
    int i, ok;

    for (i = 0; i < 5; i++)
        dl += (size_t)snprintf(data + dl, sizeof data - dl, "%s%d,%d", i ? " " : "",
                               pts[i][0] * 4095 / (SCREEN_W - 1), pts[i][1] * 4095 / (SCREEN_H - 1));

    if (root && *root)
        snprintf(dir, sizeof dir, "%s/LocalMachine/hardware/devicemap/touch", root);
    else
        snprintf(dir, sizeof dir, "/etc/mono/registry/LocalMachine/hardware/devicemap/touch");
    snprintf(file, sizeof file, "%s/values.xml", dir);
    if (mkdirs(dir) != 0) {
        fprintf(stderr, "coredll: TouchCalibrate: cannot create %s: %s\n", dir, strerror(errno));
        return FALSE;
    }

    f = fopen(file, "w");
    if (f == NULL) {
        fprintf(stderr, "coredll: TouchCalibrate: cannot write %s: %s\n", file, strerror(errno));
        return FALSE;
    }
    fprintf(f, "<values>\n<value name=\"CalibrationData\"\ntype=\"string\">%s</value>\n</values>", data);
    ok = fflush(f) == 0 && ferror(f) == 0;
    ok = (fclose(f) == 0) && ok;
    if (!ok) {
        fprintf(stderr, "coredll: TouchCalibrate: cannot write %s: %s\n", file, strerror(errno));
        return FALSE;
    }
    return TRUE;
}

/* ------------------------------------------------------------------ TCH2: touch controller */

#define INVALID_HANDLE_VALUE (-1)
#define TCH_HANDLE 0x7C02
#define SOH 0x01
#define CR  0x0D

static pthread_mutex_t tch_lock = PTHREAD_MUTEX_INITIALIZER;
static struct {
    int open;
    int absent;                 /* OCP_TOUCH_ABSENT: nothing answers */
    int receiving;              /* inside SOH ... CR */
    unsigned char cmd[16];
    size_t cmdlen;
    unsigned char out[64];      /* sent by the controller, not read yet */
    size_t outlen;
    int targets;                /* calibration targets still to be touched */
    int idle;                   /* empty polls at the current target */
} tch;

static void tch_send(unsigned char status)
{
    if (tch.outlen + 3 <= sizeof tch.out) {
        tch.out[tch.outlen++] = SOH;
        tch.out[tch.outlen++] = status;
        tch.out[tch.outlen++] = CR;
    }
}

static void tch_command(const unsigned char *c, size_t n)
{
    if (n == 2 && c[0] == 'C' && c[1] == '3') {
        tch.targets = 3;
        tch.idle = 0;
        tch_send('0');
    } else if (n == 1 && c[0] == 'R') {
        tch.targets = 0;
        tch.outlen = 0;
        tch_send('0');
    } else {
        tch_send('1');
    }
}

EXPORT int CreateFile(const char *name, DWORD access, int share, int security, int creation,
                      int flags, int templ)
{
    const char *r;
    (void)access; (void)share; (void)security; (void)creation; (void)flags; (void)templ;

    if (name == NULL || strcasecmp(name, "TCH2:") != 0) {
        errno = ENOENT;
        return INVALID_HANDLE_VALUE;
    }
    pthread_mutex_lock(&tch_lock);
    if (tch.open) {
        pthread_mutex_unlock(&tch_lock);
        errno = EBUSY;
        return INVALID_HANDLE_VALUE;
    }
    memset(&tch, 0, sizeof tch);
    tch.open = 1;
    r = getenv("OCP_TOUCH_ABSENT");
    tch.absent = r && *r && strcmp(r, "0") != 0;
    pthread_mutex_unlock(&tch_lock);
    return TCH_HANDLE;
}

EXPORT BOOL WriteFile(int h, const unsigned char *buf, int n, int *written, int overlapped)
{
    int i;
    (void)overlapped;

    pthread_mutex_lock(&tch_lock);
    if (h != TCH_HANDLE || !tch.open || n < 0 || (n > 0 && buf == NULL)) {
        pthread_mutex_unlock(&tch_lock);
        if (written) *written = 0;
        errno = EBADF;
        return FALSE;
    }
    for (i = 0; i < n && !tch.absent; i++) {
        unsigned char c = buf[i];
        if (c == SOH) {
            tch.receiving = 1;
            tch.cmdlen = 0;
        } else if (!tch.receiving) {
            /* bytes outside a frame are ignored */
        } else if (c == CR) {
            tch.receiving = 0;
            tch_command(tch.cmd, tch.cmdlen);
        } else if (tch.cmdlen < sizeof tch.cmd) {
            tch.cmd[tch.cmdlen++] = c;
        }
    }
    pthread_mutex_unlock(&tch_lock);
    if (written) *written = n;
    return TRUE;
}

EXPORT BOOL ReadFile(int h, unsigned char *buf, int n, int *nread, int overlapped)
{
    size_t k = 0;
    (void)overlapped;

    pthread_mutex_lock(&tch_lock);
    if (h != TCH_HANDLE || !tch.open || n < 0 || (n > 0 && buf == NULL)) {
        pthread_mutex_unlock(&tch_lock);
        if (nread) *nread = 0;
        errno = EBADF;
        return FALSE;
    }
    if (tch.outlen == 0 && tch.targets > 0) {      /* one poll of the pen */
        if (tch.idle == 0) {
            tch.idle = 1;
        } else {
            tch.idle = 0;
            tch_send('1');
            tch.targets--;
        }
    }
    k = tch.outlen < (size_t)n ? tch.outlen : (size_t)n;
    if (k) {
        memcpy(buf, tch.out, k);
        memmove(tch.out, tch.out + k, tch.outlen - k);
        tch.outlen -= k;
    }
    pthread_mutex_unlock(&tch_lock);
    if (nread) *nread = (int)k;
    return TRUE;
}

EXPORT BOOL CloseHandle(int h)
{
    pthread_mutex_lock(&tch_lock);
    if (h != TCH_HANDLE || !tch.open) {
        pthread_mutex_unlock(&tch_lock);
        errno = EBADF;
        return FALSE;
    }
    memset(&tch, 0, sizeof tch);
    pthread_mutex_unlock(&tch_lock);
    return TRUE;
}
