/* A native configuration checker plug-in for the tests: two tests, the second of which fails. */
#include <stdlib.h>

static int ran[2];

static unsigned short *wide(const char *text)
{
    size_t i, n = 0;
    while (text[n])
        n++;
    unsigned short *out = malloc((n + 1) * sizeof(unsigned short));
    for (i = 0; i <= n; i++)
        out[i] = (unsigned char)text[i];
    return out;
}

void InitializeTests(void) { ran[0] = ran[1] = 0; }

int GetNumberOfTests(void) { return 2; }

void RunTest(int test) { ran[test] = 1; }

int GetErrorType(int test) { return test == 1 ? 1 : 0; }

unsigned short *GetTestInfo(int test, int info)
{
    static const char *names[] = { "Disk_Space", "Network_Reachable" };
    switch (info)
    {
    case 0: return wide("Native Suite");
    case 1: return wide(names[test]);
    case 2: return wide("50");
    default: return wide(!ran[test] ? "not run" : test == 1 ? "unreachable" : "enough");
    }
}
