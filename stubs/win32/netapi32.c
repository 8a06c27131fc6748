/* Stand-in for Windows' netapi32.dll (not Windows itself): the share and server calls the service
   imports. Shares live in WIN32_STUB_DIR/shares, one `name<TAB>path` a line. The Server service
   answers unless WIN32_STUB_DIR/lanmanserver says "stopped". */
#include "stub.h"
#include <unistd.h>

#define ERROR_INVALID_LEVEL 124
#define NERR_ServerNotStarted 2114
#define NERR_DuplicateShare 2118
#define NERR_NetNameNotFound 2310
#define PLATFORM_ID_NT 500

typedef struct {
    WCHAR *shi2_netname; DWORD shi2_type; WCHAR *shi2_remark; DWORD shi2_permissions;
    DWORD shi2_max_uses; DWORD shi2_current_uses; WCHAR *shi2_path; WCHAR *shi2_passwd;
} SHARE_INFO_2;

typedef struct { DWORD sv100_platform_id; WCHAR *sv100_name; } SERVER_INFO_100;

static int server_running(void)
{
    char path[1024], state[32] = "";
    FILE *f;
    stub_path(path, sizeof path, "lanmanserver");
    f = fopen(path, "r");
    if (!f) return 1;
    if (!fgets(state, sizeof state, f)) state[0] = 0;
    fclose(f);
    return strncmp(state, "stopped", 7) != 0;
}

/* Reads the shares file into text and tells whether a share named `name` is in it; with
   drop set, that share's line is left out of text. */
static int read_shares(const char *name, int drop, char *text, size_t size)
{
    char path[1024], line[2048];
    size_t used = 0, len = strlen(name);
    int found = 0;
    FILE *f;
    text[0] = 0;
    stub_path(path, sizeof path, "shares");
    f = fopen(path, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        if (!strncasecmp(line, name, len) && line[len] == '\t') {
            found = 1;
            if (drop) continue;
        }
        used += snprintf(text + used, size - used, "%s", line);
        if (used >= size) break;
    }
    fclose(f);
    return found;
}

DWORD NetShareAdd(const WCHAR *servername, DWORD level, const unsigned char *buf, DWORD *parm_err)
{
    const SHARE_INFO_2 *info = (const SHARE_INFO_2 *)buf;
    char name[512], folder[1024], line[1600], text[65536];
    if (parm_err) *parm_err = 0;
    if (level != 2) return ERROR_INVALID_LEVEL;
    if (!server_running()) return NERR_ServerNotStarted;
    w2u(info->shi2_netname, name, sizeof name);
    w2u(info->shi2_path, folder, sizeof folder);
    if (read_shares(name, 0, text, sizeof text)) return NERR_DuplicateShare;
    snprintf(line, sizeof line, "%s\t%s", name, folder);
    stub_record("shares", line);
    return 0;
}

DWORD NetShareDel(const WCHAR *servername, const WCHAR *netname, DWORD reserved)
{
    char name[512], path[1024], text[65536];
    FILE *f;
    if (!server_running()) return NERR_ServerNotStarted;
    w2u(netname, name, sizeof name);
    if (!read_shares(name, 1, text, sizeof text)) return NERR_NetNameNotFound;
    stub_path(path, sizeof path, "shares");
    f = fopen(path, "w");
    if (!f) return NERR_NetNameNotFound;
    fputs(text, f);
    fclose(f);
    return 0;
}

/* Level 100: platform id and this machine's name, in one block freed by NetApiBufferFree. */
DWORD NetServerGetInfo(const WCHAR *servername, DWORD level, unsigned char **bufptr)
{
    char host[256];
    SERVER_INFO_100 *info;
    *bufptr = NULL;
    if (level != 100) return ERROR_INVALID_LEVEL;
    if (!server_running()) return NERR_ServerNotStarted;
    if (gethostname(host, sizeof host) != 0) host[0] = 0;
    host[sizeof host - 1] = 0;
    info = malloc(sizeof *info + sizeof(WCHAR) * 256);
    info->sv100_platform_id = PLATFORM_ID_NT;
    info->sv100_name = (WCHAR *)(info + 1);
    u2w(host, info->sv100_name, 256);
    *bufptr = (unsigned char *)info;
    return 0;
}

DWORD NetApiBufferFree(void *Buffer)
{
    free(Buffer);
    return 0;
}
