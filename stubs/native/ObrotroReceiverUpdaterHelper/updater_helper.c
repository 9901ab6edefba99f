/* Stand-in for the updater's native helper (ObrotroReceiverUpdaterHelper.dll) on Linux. It reads the registry
   stand-in's files ($OBROTRO_REGISTRY_DIR, default ~/.obrotro/registry, a folder per key, values in .values.json):
   - the auto-update state and its owner: the "Enable" value ("true" auto, "false" manual, "disabled") of the admin
     policy (HKLM Software\Policies\Obrotro\ICA Client\AutoUpdate), else the command line policy
     (HKLM Software\Obrotro\ICA Client\AutoUpdate\Commandline Policy), else the user's (HKCU ...\AutoUpdate\User Policy);
   - a previous admin install: HKLM Software\Obrotro\Install\ICA Client has an InstallFolder;
   - the primary store: HKCU Software\Obrotro\Dazzle CurrentAccount, and that site's "url".
   CopyAUBinariesToTempLoc makes a temporary folder and copies the updater there from the install folder;
   WriteUILog writes to stderr. */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

enum { NOT_CONFIGURED = 0, AUTO_ENABLED = 1, MANUAL_ENABLED = 2, DISABLED = 3 };
enum { OWNER_NONE = 0, OWNER_ADMIN = 1, OWNER_COMMAND_LINE = 2, OWNER_SHARED_CONFIG = 3, OWNER_USER = 4 };

/* Finds one name in a folder, case-insensitively; writes the full path. */
static int find_entry(const char *dir, const char *name, char *out, size_t size)
{
    DIR *d = opendir(dir);
    struct dirent *e;
    int found = 0;
    if (!d) return 0;
    while (!found && (e = readdir(d)) != NULL)
        if (strcasecmp(e->d_name, name) == 0) { snprintf(out, size, "%.3800s/%s", dir, e->d_name); found = 1; }
    closedir(d);
    return found;
}

/* Reads a String or DWord value of HIVE\subKey (backslash separated) into out; returns 1 when found. */
static int reg_read(const char *hive, const char *subKey, const char *valueName, char *out, size_t size)
{
    char path[4096], next[4096], part[512];
    const char *base = getenv("OBROTRO_REGISTRY_DIR");
    if (base && *base) snprintf(path, sizeof path, "%s/%s", base, hive);
    else snprintf(path, sizeof path, "%s/.obrotro/registry/%s", getenv("HOME") ? getenv("HOME") : "", hive);
    for (const char *p = subKey; *p;) {
        size_t n = strcspn(p, "\\");
        snprintf(part, sizeof part, "%.*s", (int)n, p);
        if (n && !find_entry(path, part, next, sizeof next)) return 0;
        if (n) strcpy(path, next);
        p += n + (p[n] == '\\');
    }
    strncat(path, "/.values.json", sizeof path - strlen(path) - 1);
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    static char text[65536];
    size_t len = fread(text, 1, sizeof text - 1, f);
    fclose(f);
    text[len] = 0;
    char quoted[512];
    snprintf(quoted, sizeof quoted, "\"%s\"", valueName);
    for (char *at = strcasestr(text, quoted); at; at = strcasestr(at + 1, quoted)) {
        char *v = at + strlen(quoted);
        while (isspace((unsigned char)*v)) v++;
        if (*v != ':') continue;
        v++;
        while (isspace((unsigned char)*v)) v++;
        size_t n = *v == '"' ? strcspn(++v, "\"") : strcspn(v, ",}\r\n \t");
        snprintf(out, size, "%.*s", (int)n, v);
        return 1;
    }
    return 0;
}

static const char *const PolicyKeys[] = {
    "Software\\Policies\\Obrotro\\ICA Client\\AutoUpdate",
    "Software\\Obrotro\\ICA Client\\AutoUpdate\\Commandline Policy",
    "Software\\Obrotro\\ICA Client\\AutoUpdate\\User Policy",
};
static const char *const PolicyHives[] = { "HKEY_LOCAL_MACHINE", "HKEY_LOCAL_MACHINE", "HKEY_CURRENT_USER" };
static const int PolicyOwners[] = { OWNER_ADMIN, OWNER_COMMAND_LINE, OWNER_USER };

/* The first policy that sets Enable: its index, its value in out; -1 when none does. */
static int auto_update_policy(char *out, size_t size)
{
    for (int i = 0; i < 3; i++)
        if (reg_read(PolicyHives[i], PolicyKeys[i], "Enable", out, size)) return i;
    return -1;
}

int GetAutoUpdateState(void *sessionToken, int sessionId, int reserved)
{
    char value[64];
    (void)sessionToken; (void)sessionId; (void)reserved;
    if (auto_update_policy(value, sizeof value) < 0) return NOT_CONFIGURED;
    if (strcasecmp(value, "true") == 0 || strcmp(value, "1") == 0) return AUTO_ENABLED;
    if (strcasecmp(value, "false") == 0 || strcmp(value, "0") == 0) return MANUAL_ENABLED;
    return DISABLED;
}

int GetAutoUpdatePolicyOwner(void)
{
    char value[64];
    int i = auto_update_policy(value, sizeof value);
    return i < 0 ? OWNER_NONE : PolicyOwners[i];
}

int IsPreviousAdminInstall(void)
{
    char folder[1024];
    return reg_read("HKEY_LOCAL_MACHINE", "Software\\Obrotro\\Install\\ICA Client", "InstallFolder", folder, sizeof folder);
}

int CopyAUBinariesToTempLoc(char *tempLocPath)
{
    char folder[1024], dir[] = "/tmp/ObrotroReceiver-XXXXXX", command[4096];
    tempLocPath[0] = 0;
    if (!mkdtemp(dir)) return 1;
    strcpy(tempLocPath, dir);
    if (reg_read("HKEY_CURRENT_USER", "Software\\Obrotro\\Install\\ICA Client", "InstallFolder", folder, sizeof folder)) {
        snprintf(command, sizeof command, "cp -f '%s'/ObrotroReceiverUpdater* '%s'/ 2>/dev/null", folder, dir);
        if (system(command) != 0) return 1;
    }
    return 0;
}

void WriteUILog(const char *message)
{
    fprintf(stderr, "[updater] %s\n", message);
}

int GetPrimaryStorefrontInfo(char *primaryUrl, int urlSize, char *storeName, int storeNameSize)
{
    char name[512], site[1024];
    primaryUrl[0] = storeName[0] = 0;
    if (!reg_read("HKEY_CURRENT_USER", "Software\\Obrotro\\Dazzle", "CurrentAccount", name, sizeof name) || !*name) return 1;
    snprintf(storeName, storeNameSize, "%s", name);
    snprintf(site, sizeof site, "Software\\Obrotro\\Dazzle\\Sites\\%s", name);
    reg_read("HKEY_CURRENT_USER", site, "url", primaryUrl, urlSize);
    return 0;
}
