/* Stand-in for Windows (not Windows itself): helpers shared by the stand-in DLLs.
   The state a Windows machine would hold (phonebook, shares, wireless networks, folders) is kept
   in small text files under the folder named by WIN32_STUB_DIR (default /tmp/enet-win32). */
#ifndef STUB_H
#define STUB_H
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <sys/stat.h>

typedef uint16_t WCHAR;
typedef uint32_t DWORD;
typedef int32_t BOOL;

static inline const char *stub_dir(void)
{
    const char *d = getenv("WIN32_STUB_DIR");
    if (!d || !*d) d = "/tmp/enet-win32";
    mkdir(d, 0777);
    return d;
}

/* Full path of a state file in the stand-in folder. */
static inline void stub_path(char *buf, size_t size, const char *name)
{
    snprintf(buf, size, "%s/%s", stub_dir(), name);
}

/* Appends one line to a state file. */
static inline void stub_record(const char *name, const char *line)
{
    char path[1024];
    FILE *f;
    stub_path(path, sizeof path, name);
    f = fopen(path, "a");
    if (f) { fprintf(f, "%s\n", line); fclose(f); }
}

/* UTF-16 <-> UTF-8 (BMP only) for the W functions. */
static inline void w2u(const WCHAR *w, char *out, size_t size)
{
    size_t n = 0;
    if (!w) { out[0] = 0; return; }
    for (; *w && n + 4 < size; w++) {
        WCHAR c = *w;
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | (c >> 6); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xE0 | (c >> 12); out[n++] = 0x80 | ((c >> 6) & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
}

static inline void u2w(const char *s, WCHAR *out, size_t count)
{
    size_t n = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && n + 1 < count) {
        if (*p < 0x80) out[n++] = *p++;
        else if ((*p & 0xE0) == 0xC0 && p[1]) { out[n++] = ((p[0] & 0x1F) << 6) | (p[1] & 0x3F); p += 2; }
        else if (p[1] && p[2]) { out[n++] = ((p[0] & 0x0F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); p += 3; }
        else break;
    }
    out[n] = 0;
}
#endif
