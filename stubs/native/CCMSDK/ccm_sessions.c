/* Stand-in for the client connection manager SDK (CCMSDK.dll): its session functions. No session engine runs
   here, so there are no sessions and no session windows. */
#include <stddef.h>
#include <uchar.h>

static int initialized;

int CCMInitialize(const char16_t *clientName)
{
    initialized = clientName != NULL;
    return initialized ? 0 : 1;
}

int CCMEnumerateSessions(unsigned int *count, void **sessions)
{
    *count = 0;
    *sessions = NULL;
    return initialized ? 0 : 1;
}

int CCMWindowSE_GetEngineMainWindow(unsigned int sessionId, void **mainWindow)
{
    (void)sessionId;
    *mainWindow = NULL;
    return 1; /* no such session */
}

int CCMUninitialize(void)
{
    initialized = 0;
    return 0;
}
