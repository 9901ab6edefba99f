/* Stand-in for the updater's native helper (ObrotroReceiverUpdaterHelper.dll) on Linux. It reads the registry
   stand-in's files ($OBROTRO_REGISTRY_DIR, default ~/.obrotro/registry, a folder per key, values in .values.json):
   - the auto-update state and its owner: the "Enable" value ("true" auto, "false" manual, "disabled") of the admin
     policy (HKLM Software\Policies\Obrotro\ICA Client\AutoUpdate), else the command line policy
     (HKLM Software\Obrotro\ICA Client\AutoUpdate\Commandline Policy), else the shared configuration's (GACS
     ICA Client\autoUpdate "enable", true or false, read as the GACS settings service reads it), else the user's
     (HKCU ...\AutoUpdate\User Policy);
   - a previous admin install: HKLM Software\Obrotro\Install\ICA Client has an InstallFolder;
   - the primary store: HKCU Software\Obrotro\Dazzle CurrentAccount, and that site's "url".
   CopyAUBinariesToTempLoc makes a temporary folder under $TMPDIR (/tmp when unset) and copies the updater there
   from the install folder;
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

static const char *skip_space(const char *p)
{
    while (isspace((unsigned char)*p)) p++;
    return p;
}

/* A minimal JSON walk: the first character after the value at p. */
static const char *skip_value(const char *p)
{
    int depth = 0;
    p = skip_space(p);
    do {
        if (*p == '"') { for (p++; *p && *p != '"'; p++) if (*p == '\\' && p[1]) p++; }
        else if (*p == '{' || *p == '[') depth++;
        else if (*p == '}' || *p == ']') depth--;
        else if (depth == 0) return p + strcspn(p, ",}] \t\r\n");
        if (*p) p++;
    } while (*p && depth > 0);
    return p;
}

/* The value of the member `name` of the object at p (NULL when p is NULL, not an object or has no such member). */
static const char *member(const char *p, const char *name)
{
    if (!p || *(p = skip_space(p)) != '{') return NULL;
    for (p = skip_space(p + 1); *p == '"';) {
        const char *n = name;
        int same = 1;
        for (p++; *p && *p != '"'; p++) {
            if (*p == '\\' && p[1]) p++;
            if (same && *p == *n) n++; else same = 0;
        }
        p = skip_space(p + (*p != 0));
        if (*p != ':') return NULL;
        if (same && !*n) return skip_space(p + 1);
        p = skip_space(skip_value(p + 1));
        if (*p == ',') p = skip_space(p + 1);
    }
    return NULL;
}

static int bool_value(const char *v)
{
    return !v ? -1 : strncmp(v, "true", 4) == 0 ? 1 : strncmp(v, "false", 5) == 0 ? 0 : -1;
}

static char *read_file(const char *path)
{
    FILE *f = fopen(path, "r");
    char *text = NULL;
    size_t size = 0;
    if (!f) return NULL;
    if (getdelim(&text, &size, 0, f) < 0) { free(text); text = NULL; }
    fclose(f);
    return text;
}

static int is_document(const struct dirent *e)
{
    size_t n = strlen(e->d_name);
    return n > 5 && strcmp(e->d_name + n - 5, ".json") == 0 && strcasecmp(e->d_name, "user-overrides.json") != 0;
}

static int by_name(const struct dirent **a, const struct dirent **b)
{
    return strcmp((*a)->d_name, (*b)->d_name);
}

static const char *auto_update_setting(const char *settings)
{
    return member(member(member(settings, "ICA Client"), "autoUpdate"), "enable");
}

/* GACS ICA Client\autoUpdate "enable" as the GACS settings service reads it: the documents are the *.json files of
   $OBROTRO_GACS_DIR (default <local app data>/Obrotro/GACS) in file-name order; the user's override
   (user-overrides.json) comes first unless the first document that says whether the category (or its top category)
   is overridable says no; else the first document that holds it. "true" or "false" into out; 1 when it is set. */
static int gacs_auto_update(char *out, size_t size)
{
    char dir[4096], path[8192];
    const char *folder = getenv("OBROTRO_GACS_DIR"), *data = getenv("XDG_DATA_HOME"), *home = getenv("HOME");
    struct dirent **names;
    if (folder && *folder) snprintf(dir, sizeof dir, "%s", folder);
    else if (data && *data) snprintf(dir, sizeof dir, "%.4000s/Obrotro/GACS", data);
    else snprintf(dir, sizeof dir, "%.4000s/.local/share/Obrotro/GACS", home ? home : "");
    int n = scandir(dir, &names, is_document, by_name), overridable = -1;
    if (n <= 0) return 0;
    char *docs[n], *user;
    for (int i = 0; i < n; i++) {
        snprintf(path, sizeof path, "%s/%s", dir, names[i]->d_name);
        docs[i] = read_file(path);
        free(names[i]);
        const char *o = member(docs[i], "overridable");
        if (overridable < 0) overridable = bool_value(member(o, "ICA Client\\autoUpdate"));
        if (overridable < 0) overridable = bool_value(member(o, "ICA Client"));
    }
    free(names);
    snprintf(path, sizeof path, "%s/user-overrides.json", dir);
    user = overridable ? read_file(path) : NULL;
    const char *v = auto_update_setting(user);
    for (int i = 0; !v && i < n; i++) v = auto_update_setting(member(docs[i], "settings"));
    int value = bool_value(v);
    if (value >= 0) snprintf(out, size, "%s", value ? "true" : "false");
    free(user);
    for (int i = 0; i < n; i++) free(docs[i]);
    return value >= 0;
}

static const char *const PolicyKeys[] = {
    "Software\\Policies\\Obrotro\\ICA Client\\AutoUpdate",
    "Software\\Obrotro\\ICA Client\\AutoUpdate\\Commandline Policy",
    NULL, /* the shared configuration (GACS) */
    "Software\\Obrotro\\ICA Client\\AutoUpdate\\User Policy",
};
static const char *const PolicyHives[] = { "HKEY_LOCAL_MACHINE", "HKEY_LOCAL_MACHINE", NULL, "HKEY_CURRENT_USER" };
static const int PolicyOwners[] = { OWNER_ADMIN, OWNER_COMMAND_LINE, OWNER_SHARED_CONFIG, OWNER_USER };

/* The first owner that sets Enable: its index, its value in out; -1 when none does. */
static int auto_update_policy(char *out, size_t size)
{
    for (int i = 0; i < 4; i++)
        if (PolicyKeys[i] ? reg_read(PolicyHives[i], PolicyKeys[i], "Enable", out, size) : gacs_auto_update(out, size)) return i;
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
    char folder[1024], dir[256], command[4096];
    const char *tmp = getenv("TMPDIR");
    snprintf(dir, sizeof dir, "%.200s/ObrotroReceiver-XXXXXX", tmp && *tmp ? tmp : "/tmp");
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
