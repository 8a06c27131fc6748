/* Stand-in for Windows' wtsapi32.dll (not Windows itself): the session notification calls the tray
   imports. No session changes happen here; the windows registered for them are kept in
   WIN32_STUB_DIR/wts_registrations, one "<hwnd> <flags>" a line, and unregistering removes the line. */
#include "stub.h"

BOOL WTSRegisterSessionNotification(void *hWnd, DWORD dwFlags)
{
    char line[64];
    snprintf(line, sizeof line, "%p %u", hWnd, dwFlags);
    stub_record("wts_registrations", line);
    return 1;
}

BOOL WTSUnRegisterSessionNotification(void *hWnd)
{
    char path[1024], tmp[1100], line[128], key[32];
    FILE *in, *out;
    stub_path(path, sizeof path, "wts_registrations");
    snprintf(tmp, sizeof tmp, "%s.tmp", path);
    snprintf(key, sizeof key, "%p ", hWnd);
    in = fopen(path, "r");
    if (!in) return 1;
    out = fopen(tmp, "w");
    if (!out) { fclose(in); return 1; }
    while (fgets(line, sizeof line, in))
        if (strncmp(line, key, strlen(key)) != 0) fputs(line, out);
    fclose(in);
    fclose(out);
    rename(tmp, path);
    return 1;
}
