/* Stand-in for the product's FeatureFlagHelper.dll on Linux: it answers the feature flags that a file on this
   machine sets, read at each call. The file is $OBROTRO_FEATURE_FLAGS, default ~/.obrotro/feature-flags: a flag a
   line, "name=value", where the value is true/false or a number. The updater channel group and the selected
   channel are the flags "updaterChannelingConfig" and "selectedUpdaterChannel". */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <uchar.h>

enum { FLAG_FOUND = 0, FLAG_NOTFOUND = 1 };

/* The flag's value into out; 1 when the file sets it. */
static int read_flag(const char *name, char *out, size_t size)
{
    char path[4096], line[1024];
    const char *file = getenv("OBROTRO_FEATURE_FLAGS");
    if (file && *file) snprintf(path, sizeof path, "%s", file);
    else snprintf(path, sizeof path, "%s/.obrotro/feature-flags", getenv("HOME") ? getenv("HOME") : "");
    FILE *f = fopen(path, "r");
    int found = 0;
    if (!f) return 0;
    while (!found && fgets(line, sizeof line, f)) {
        char *eq = strchr(line, '=');
        if (!eq) continue;
        *eq = 0;
        char *key = line, *value = eq + 1;
        while (isspace((unsigned char)*key)) key++;
        for (char *e = key + strlen(key); e > key && isspace((unsigned char)e[-1]);) *--e = 0;
        while (isspace((unsigned char)*value)) value++;
        value[strcspn(value, " \t\r\n")] = 0;
        if (strcasecmp(key, name) == 0) { snprintf(out, size, "%s", value); found = 1; }
    }
    fclose(f);
    return found;
}

static int flag_number(const char *name, int defaultValue)
{
    char value[64];
    return read_flag(name, value, sizeof value) ? atoi(value) : defaultValue;
}

int isFeatureEnabled(const char16_t *flagKey, int *status)
{
    char name[512], value[64];
    size_t n = 0;
    for (; flagKey[n] && n < sizeof name - 1; n++) name[n] = (char)flagKey[n];
    name[n] = 0;
    if (!read_flag(name, value, sizeof value)) {
        *status = FLAG_NOTFOUND;
        return 0;
    }
    *status = FLAG_FOUND;
    return strcasecmp(value, "true") == 0 || atoi(value) != 0;
}

/* A flag the wrapper calls by its own name: on where the file doesn't set it, as the wrapper's default. */
int isAppProtectionHealthCheckerEnabled(void)
{
    char value[64];
    return !read_flag("isAppProtectionHealthCheckerEnabled", value, sizeof value) || strcasecmp(value, "true") == 0 || atoi(value) != 0;
}

int GetUpdaterChannelingConfig(int isProcessImpersonationNeeded)
{
    (void)isProcessImpersonationNeeded;
    return flag_number("updaterChannelingConfig", 0);
}

int GetSelectedUpdaterChannelFromLD(int isProcessImpersonationNeeded)
{
    (void)isProcessImpersonationNeeded;
    return flag_number("selectedUpdaterChannel", 1);
}
