/* Stand-in for Windows' shell32.dll (not Windows itself): SHGetFolderPathW, the one call the project
   imports. The machine's special folders are kept in WIN32_STUB_DIR/folders, one a line:
   "<CSIDL> <path>", e.g. "0x24 /srv/windows" (CSIDL_WINDOWS) or "0x26 /opt" (CSIDL_PROGRAM_FILES);
   the CSIDL may be written in hex (0x..) or decimal. */
#include "stub.h"
#include <ctype.h>

typedef int32_t HRESULT;
#define S_OK ((HRESULT)0)
#define E_FAIL ((HRESULT)0x80004005)
#define MAX_PATH 260
#define CSIDL_FLAG_MASK 0xFF00

HRESULT SHGetFolderPathW(void *hwnd, int csidl, void *hToken, DWORD dwFlags, WCHAR *pszPath)
{
    char path[1024], line[1200];
    char *end, *p;
    size_t n;
    FILE *f;
    HRESULT hr = E_FAIL;

    if (!pszPath) return E_FAIL;
    pszPath[0] = 0;
    stub_path(path, sizeof path, "folders");
    f = fopen(path, "r");
    if (!f) return E_FAIL;
    while (fgets(line, sizeof line, f)) {
        long id = strtol(line, &end, 0);
        if (end == line || id != (csidl & ~CSIDL_FLAG_MASK)) continue;
        for (p = end; *p && isspace((unsigned char)*p); p++)
            ;
        n = strlen(p);
        while (n && (p[n - 1] == '\n' || p[n - 1] == '\r')) p[--n] = 0;
        if (!*p) continue;
        u2w(p, pszPath, MAX_PATH);
        hr = S_OK;
        break;
    }
    fclose(f);
    return hr;
}
