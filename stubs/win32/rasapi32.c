/* Stand-in for Windows' rasapi32.dll (not Windows itself): the RAS phonebook call the service
   imports. The default phonebook is WIN32_STUB_DIR/rasphone.pbk, one entry name a line. */
#include "stub.h"

#define ERROR_ALREADY_EXISTS 183
#define ERROR_CANNOT_OPEN_PHONEBOOK 621
#define ERROR_CANNOT_FIND_PHONEBOOK_ENTRY 623

/* Renames the entry lpszOldEntry to lpszNewEntry in the phonebook (NULL = the default one). */
DWORD RasRenameEntryA(const char *lpszPhonebook, const char *lpszOldEntry, const char *lpszNewEntry)
{
    char path[1024], line[512], text[65536];
    size_t used = 0;
    int found = 0, clash = 0;
    FILE *f;
    if (lpszPhonebook) snprintf(path, sizeof path, "%s", lpszPhonebook);
    else stub_path(path, sizeof path, "rasphone.pbk");
    f = fopen(path, "r");
    if (!f) return ERROR_CANNOT_OPEN_PHONEBOOK;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (!strcmp(line, lpszNewEntry)) clash = 1;
        if (!strcmp(line, lpszOldEntry)) { found = 1; snprintf(line, sizeof line, "%s", lpszNewEntry); }
        used += snprintf(text + used, sizeof text - used, "%s\n", line);
        if (used >= sizeof text) break;
    }
    fclose(f);
    if (!found) return ERROR_CANNOT_FIND_PHONEBOOK_ENTRY;
    if (clash) return ERROR_ALREADY_EXISTS;
    f = fopen(path, "w");
    if (!f) return ERROR_CANNOT_OPEN_PHONEBOOK;
    fputs(text, f);
    fclose(f);
    return 0;
}
