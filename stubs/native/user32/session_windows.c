/* Stand-in for user32's EnumChildWindows, GetClassName and PostMessage on Linux, for the session windows that the
   CCM SDK stand-in gives: the main window of session N is the handle N << 4 | 1; its one child is the session's
   display, N << 4 | 2, of class CtxICADisp. A message posted to a session's window is appended to
   $OBROTRO_SESSION_DIR/N.messages (default ~/.obrotro/sessions) as a line "message=0x.. wParam=.. lParam=..". */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { MAIN_WINDOW = 1, DISPLAY_WINDOW = 2 };

typedef int (*EnumWindowsProc)(intptr_t window, intptr_t lParam);

int EnumChildWindows(intptr_t parent, EnumWindowsProc callback, intptr_t lParam)
{
    if ((parent & 0xF) == MAIN_WINDOW) callback((parent & ~(intptr_t)0xF) | DISPLAY_WINDOW, lParam);
    return 1;
}

long GetClassName(intptr_t window, char *className, long maxCount)
{
    if ((window & 0xF) != DISPLAY_WINDOW || maxCount <= 0) return 0;
    snprintf(className, maxCount, "CtxICADisp");
    return (long)strlen(className);
}

int PostMessage(intptr_t window, unsigned int message, uintptr_t wParam, intptr_t lParam)
{
    char path[4200];
    const char *dir = getenv("OBROTRO_SESSION_DIR"), *home = getenv("HOME");
    unsigned long session = (unsigned long)(window >> 4);
    if ((window & 0xF) != MAIN_WINDOW && (window & 0xF) != DISPLAY_WINDOW) return 0;
    if (dir && *dir) snprintf(path, sizeof path, "%.4000s/%lu.messages", dir, session);
    else snprintf(path, sizeof path, "%.4000s/.obrotro/sessions/%lu.messages", home ? home : "", session);
    FILE *f = fopen(path, "a");
    if (!f) return 0;
    fprintf(f, "message=0x%x wParam=%lu lParam=%ld\n", message, (unsigned long)wParam, (long)lParam);
    fclose(f);
    return 1;
}
