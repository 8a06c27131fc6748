/* Stand-in for Windows' user32.dll (not Windows itself): the two window functions the widget
   imports under these entry names (ANSI strings, as its DllImports marshal them).
   No Windows windows exist here, so FindWindow finds none and PostMessage has no window to post
   to; each call is appended to WIN32_STUB_DIR/user32.log. */
#include "stub.h"

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    char line[1200];
    snprintf(line, sizeof line, "FindWindow %s|%s", lpClassName ? lpClassName : "(null)",
             lpWindowName ? lpWindowName : "(null)");
    stub_record("user32.log", line);
    return NULL;
}

int32_t PostMessage(void *hWnd, int msg, int wParam, int lParam)
{
    char line[200];
    snprintf(line, sizeof line, "PostMessage %p %d %d %d", hWnd, msg, wParam, lParam);
    stub_record("user32.log", line);
    return 0;
}
