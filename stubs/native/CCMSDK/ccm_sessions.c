/* Stand-in for the client connection manager SDK (CCMSDK.dll): its session functions, over the sessions of the
   session engine stand-in: each file <id>.json in $OBROTRO_SESSION_DIR (default ~/.obrotro/sessions) is a running
   session, not seamless. The main window of session N is the handle N << 4 | 1, which the user32 stand-in
   (session_windows.c) knows. */
#include <ctype.h>
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <uchar.h>
#include <unistd.h>

typedef struct { int SessionID; int SeamlessMode; } CCM_ICASession;

static int initialized;
static CCM_ICASession *found;

static void session_dir(char *out, size_t size)
{
    const char *dir = getenv("OBROTRO_SESSION_DIR");
    if (dir && *dir) snprintf(out, size, "%s", dir);
    else snprintf(out, size, "%s/.obrotro/sessions", getenv("HOME") ? getenv("HOME") : "");
}

int CCMInitialize(const char16_t *clientName)
{
    initialized = clientName != NULL;
    return initialized ? 0 : 1;
}

int CCMEnumerateSessions(unsigned int *count, void **sessions)
{
    char dir[4096], *end;
    struct dirent *e;
    unsigned int n = 0;
    *count = 0;
    *sessions = NULL;
    if (!initialized) return 1;
    session_dir(dir, sizeof dir);
    DIR *d = opendir(dir);
    if (!d) return 0;
    free(found);
    found = NULL;
    while ((e = readdir(d)) != NULL) {
        unsigned long id = strtoul(e->d_name, &end, 10);
        if (!isdigit((unsigned char)e->d_name[0]) || strcmp(end, ".json") != 0) continue;
        found = realloc(found, (n + 1) * sizeof *found);
        found[n++] = (CCM_ICASession){ (int)id, 0 };
    }
    closedir(d);
    *count = n;
    *sessions = found;
    return 0;
}

int CCMWindowSE_GetEngineMainWindow(unsigned int sessionId, void **mainWindow)
{
    char dir[4096], file[4200];
    session_dir(dir, sizeof dir);
    snprintf(file, sizeof file, "%s/%u.json", dir, sessionId);
    *mainWindow = access(file, F_OK) == 0 ? (void *)((uintptr_t)sessionId << 4 | 1) : NULL;
    return *mainWindow ? 0 : 1; /* 1: no such session */
}

int CCMUninitialize(void)
{
    initialized = 0;
    return 0;
}
