/* Stand-in for Windows' user32.dll: a plain stand-in so the app's code runs on
 * Linux; not the real thing. There are no other windows to reach, so finding
 * one finds none, and posting and sending do nothing; registered message
 * numbers are a hash of the name, the same in every process. */
#include <stdint.h>

int RegisterWindowMessage(const char *name)
{
    uint32_t h = 2166136261u;                      /* FNV-1a */
    for (const unsigned char *p = (const unsigned char *)name; p && *p; p++)
        h = (h ^ *p) * 16777619u;
    return 0xC000 + (int)(h % 0x4000);             /* 0xC000..0xFFFF */
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam) { return 0; }

/* Declared twice in the app (lParam a struct by ref, or a UTF-16 string; one
 * declaration returns IntPtr), so it returns a pointer-sized 0. */
intptr_t SendMessage(void *hwnd, int msg, void *wparam, void *lparam) { return 0; }

void *FindWindow(const char *className, const char *windowName) { return 0; }
