/* Stand-in for user32's ExitWindowsEx on Linux: this machine is never shut down or restarted. The request is
   recorded instead, as a line "ExitWindowsEx flags=0x.. reason=0x.." appended to the file named by
   OBROTRO_REBOOT_LOG (standard error when it is unset). */
#include <stdio.h>
#include <stdlib.h>

int ExitWindowsEx(unsigned int flags, unsigned int reason)
{
    const char *path = getenv("OBROTRO_REBOOT_LOG");
    FILE *log = path && *path ? fopen(path, "a") : stderr;
    if (!log)
        return 0;
    fprintf(log, "ExitWindowsEx flags=0x%x reason=0x%x\n", flags, reason);
    if (log != stderr)
        fclose(log);
    return 1;
}
