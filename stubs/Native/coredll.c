/* Stand-in for Windows CE's coredll.dll: the functions the code imports from it.
   GetDiskFreeSpaceEx reports the real free space (statvfs); a named CreateEvent tells a second
   instance apart through a lock file (last error 183, already exists); LoadLibrary and
   GetProcAddress use dlopen/dlsym (the GPS intermediate driver, gpsapi, is a device that is present:
   the program's own handle). The strings these three take come as UTF-16, as on the device (DraneTia
   declares P/Invoke Unicode); CreateEvent's name comes as 1-byte text. keybd_event puts the key into
   the X server's input stream (XTEST), or nowhere without a display. Window, input panel and HAL calls are plain:
   there is no such device here. Mono reads errno as the last Win32 error (SetLastError=true). */
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/file.h>
#include <sys/statvfs.h>
#include <unistd.h>

#define ERROR_ALREADY_EXISTS 183
#define ERROR_NOT_SUPPORTED 50

int SendMessage(int hWnd, unsigned Msg, int wParam, int lParam) { return 0; }
int ShowWindow(void *hWnd, int nCmdShow) { return 0; }
void keybd_event(unsigned char bVk, unsigned char bScan, int dwFlags, int dwExtraInfo)
{
    static void *x11, *xtst, *dpy;
    /* VK_RETURN, VK_TAB, VK_ESCAPE and VK_RIGHT as X keysyms; digits and capitals are their own keysyms */
    unsigned long sym = bVk == 0x0D ? 0xFF0D : bVk == 0x09 ? 0xFF09 : bVk == 0x1B ? 0xFF1B : bVk == 0x27 ? 0xFF53 : bVk;
    if (dpy == NULL && (x11 = dlopen("libX11.so.6", RTLD_NOW)) && (xtst = dlopen("libXtst.so.6", RTLD_NOW)))
        dpy = ((void *(*)(const char *))dlsym(x11, "XOpenDisplay"))(NULL);
    if (dpy == NULL) return;
    ((int (*)(void *, unsigned, int, unsigned long))dlsym(xtst, "XTestFakeKeyEvent"))(dpy,
        ((unsigned char (*)(void *, unsigned long))dlsym(x11, "XKeysymToKeycode"))(dpy, sym), !(dwFlags & 2), 0);
    ((int (*)(void *))dlsym(x11, "XFlush"))(dpy);
}
int SipShowIM(int dwFlag) { return 1; }
void *GetWindowLong(void *hWnd, int nIndex) { return 0; }
int SetWindowLong(void *hWnd, int nIndex, void *newWndProc) { return 0; }
void *CallWindowProc(void *prev, void *hWnd, unsigned Msg, void *wParam, void *lParam) { return 0; }

/* The device id query (IOCTL_HAL_GET_DEVICEID) is not supported here. */
int KernelIoControl(int code, void *in, int inSize, void *out, int outSize, int *returned)
{
    errno = ERROR_NOT_SUPPORTED;
    return 0;
}

/* A UTF-16 string as 1-byte text (the names and paths here are plain ASCII). */
static char *narrow(const uint16_t *w, char *out, size_t size)
{
    size_t i;
    for (i = 0; w && w[i] && i + 1 < size; i++) out[i] = (char)w[i];
    out[i] = 0;
    return out;
}

int GetDiskFreeSpaceEx(const uint16_t *dir, uint64_t *freeToCaller, uint64_t *total, uint64_t *totalFree)
{
    char path[4096];
    struct statvfs st;
    char *p;
    narrow(dir, path, sizeof path);
    if (!*path) strcpy(path, ".");
    for (p = path; *p; p++) if (*p == '\\') *p = '/';
    /* A path that doesn't exist is measured on the nearest folder above it that does. */
    while (statvfs(path, &st) != 0) {
        p = strrchr(path, '/');
        if (p == NULL) { strcpy(path, "."); continue; }
        if (p == path) p[1] = 0; else *p = 0;
    }
    *freeToCaller = (uint64_t)st.f_bavail * st.f_frsize;
    *total = (uint64_t)st.f_blocks * st.f_frsize;
    *totalFree = (uint64_t)st.f_bfree * st.f_frsize;
    errno = 0;
    return 1;
}

void *CreateEvent(void *attr, int manualReset, int initialState, const char *name)
{
    char path[512];
    int fd, i;
    if (name == NULL) fd = open("/dev/null", O_RDONLY);
    else {
        snprintf(path, sizeof path, "/tmp/%s.event", name);
        for (i = 5; path[i]; i++) if (path[i] == '/' || path[i] == '\\') path[i] = '_';
        fd = open(path, O_CREAT | O_RDWR, 0666);
    }
    if (fd < 0) return 0;
    errno = name == NULL || flock(fd, LOCK_EX | LOCK_NB) == 0 ? 0 : ERROR_ALREADY_EXISTS;
    return (void *)(intptr_t)(fd + 1);
}

int CloseHandle(void *handle)
{
    int r = close((int)(intptr_t)handle - 1) == 0;
    errno = 0;
    return r;
}

void *LoadLibrary(const uint16_t *name)
{
    char s[512];
    narrow(name, s, sizeof s);
    return dlopen(strncasecmp(s, "gpsapi", 6) == 0 ? NULL : s, RTLD_NOW);
}
void *GetProcAddress(void *module, const uint16_t *name) { char s[512]; return dlsym(module, narrow(name, s, sizeof s)); }
int FreeLibrary(void *module) { return dlclose(module) == 0; }
