/* Stand-in for msi.dll's MsiEnumRelatedProducts on Linux. The installed products of an upgrade code are kept where
   the registry stand-in keeps HKLM\Software\Classes\Installer\UpgradeCodes\<upgrade code>: each value name of that key
   is the product code of one installed product ($OBROTRO_REGISTRY_DIR, default ~/.obrotro/registry). */
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_NO_MORE_ITEMS 259

/* Appends the folder of `dir` whose name matches `name` case-insensitively, as the registry stand-in matches keys. */
static int append_component(char *path, size_t size, const char *name)
{
    DIR *dir = opendir(path);
    struct dirent *entry;
    int found = 0;
    if (!dir)
        return 0;
    while (!found && (entry = readdir(dir)) != NULL)
    {
        if (strcasecmp(entry->d_name, name) == 0)
        {
            size_t len = strlen(path);
            snprintf(path + len, size - len, "/%s", entry->d_name);
            found = 1;
        }
    }
    closedir(dir);
    return found;
}

/* Copies the index-th top-level name of the key's .values.json into `out`; returns 1 when there is one. */
static int nth_value_name(const char *file, int index, char *out, size_t size)
{
    FILE *f = fopen(file, "r");
    int c, depth = 0, count = 0, found = 0;
    char name[256];
    size_t len = 0;
    if (!f)
        return 0;
    while (!found && (c = fgetc(f)) != EOF)
    {
        if (c == '{' || c == '[')
            depth++;
        else if (c == '}' || c == ']')
            depth--;
        else if (c == '"')
        {
            len = 0;
            while ((c = fgetc(f)) != EOF && c != '"')
            {
                if (c == '\\')
                    c = fgetc(f);
                if (len + 1 < sizeof(name))
                    name[len++] = (char)c;
            }
            name[len] = 0;
            do
                c = fgetc(f);
            while (c != EOF && isspace(c));
            if (c == ':' && depth == 1 && count++ == index)
            {
                snprintf(out, size, "%s", name);
                found = 1;
            }
            else if (c != EOF)
                ungetc(c, f);
        }
    }
    fclose(f);
    return found;
}

unsigned int MsiEnumRelatedProducts(const char *upgradeCode, unsigned int reserved, unsigned int productIndex, char *productBuf)
{
    static const char *key[] = { "HKEY_LOCAL_MACHINE", "Software", "Classes", "Installer", "UpgradeCodes" };
    char path[4096];
    const char *dir = getenv("OBROTRO_REGISTRY_DIR");
    size_t i;
    if (!upgradeCode || !productBuf || reserved != 0)
        return ERROR_INVALID_PARAMETER;
    if (dir && *dir)
        snprintf(path, sizeof(path), "%s", dir);
    else
        snprintf(path, sizeof(path), "%s/.obrotro/registry", getenv("HOME") ? getenv("HOME") : "");
    for (i = 0; i < sizeof(key) / sizeof(key[0]); i++)
        if (!append_component(path, sizeof(path), key[i]))
            return ERROR_NO_MORE_ITEMS;
    if (!append_component(path, sizeof(path), upgradeCode))
        return ERROR_NO_MORE_ITEMS;
    strncat(path, "/.values.json", sizeof(path) - strlen(path) - 1);
    return nth_value_name(path, (int)productIndex, productBuf, 39) ? ERROR_SUCCESS : ERROR_NO_MORE_ITEMS;
}
