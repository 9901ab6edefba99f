/* Stand-in for kernel32's INI file functions on Linux: GetPrivateProfileString and WritePrivateProfileString
   (the Unicode forms) really read and write the INI file. Section and key names match case-insensitively. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>
#include <uchar.h>

/* UTF-16 to UTF-8 (BMP characters), into a new buffer. */
static char *to_utf8(const char16_t *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        unsigned c = s[i];
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | (c >> 6)); *p++ = (char)(0x80 | (c & 0x3F)); }
        else { *p++ = (char)(0xE0 | (c >> 12)); *p++ = (char)(0x80 | ((c >> 6) & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F)); }
    }
    *p = 0;
    return out;
}

/* UTF-8 into a UTF-16 buffer of size characters; returns the characters written, without the terminator. */
static int to_utf16(const char *s, char16_t *out, int size)
{
    int n = 0;
    if (size <= 0) return 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && n < size - 1) {
        unsigned c = *p++;
        if (c >= 0xE0 && p[0] && p[1]) { c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F); p += 2; }
        else if (c >= 0xC0 && p[0]) { c = ((c & 0x1F) << 6) | (p[0] & 0x3F); p += 1; }
        out[n++] = (char16_t)c;
    }
    out[n] = 0;
    return n;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Reads the file's lines; returns the count, lines in *lines (each allocated). */
static int read_lines(const char *file, char ***lines)
{
    int count = 0, cap = 16;
    *lines = malloc(cap * sizeof(char *));
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    char buf[4096];
    while (fgets(buf, sizeof buf, f)) {
        buf[strcspn(buf, "\r\n")] = 0;
        if (count == cap) *lines = realloc(*lines, (cap *= 2) * sizeof(char *));
        (*lines)[count++] = strdup(buf);
    }
    fclose(f);
    return count;
}

static void free_lines(char **lines, int count)
{
    for (int i = 0; i < count; i++) free(lines[i]);
    free(lines);
}

/* Section name of a "[name]" line, or NULL. */
static int is_section(const char *line, const char *name)
{
    char *copy = strdup(line), *t = trim(copy);
    int match = 0;
    if (*t == '[') {
        char *end = strchr(t, ']');
        if (end) { *end = 0; match = name == NULL || strcasecmp(trim(t + 1), name) == 0; }
    }
    free(copy);
    return match;
}

/* Index of the key's line inside the section starting at sectionLine, or -1. */
static int find_key(char **lines, int count, int sectionLine, const char *key, char **value)
{
    for (int i = sectionLine + 1; i < count && !is_section(lines[i], NULL); i++) {
        char *eq = strchr(lines[i], '=');
        if (!eq) continue;
        char *copy = strdup(lines[i]);
        copy[eq - lines[i]] = 0;
        int match = strcasecmp(trim(copy), key) == 0;
        free(copy);
        if (match) {
            if (value) *value = eq + 1;
            return i;
        }
    }
    return -1;
}

static int find_section(char **lines, int count, const char *section)
{
    for (int i = 0; i < count; i++)
        if (is_section(lines[i], section)) return i;
    return -1;
}

int GetPrivateProfileString(const char16_t *section, const char16_t *key, const char16_t *defaultValue,
                            char16_t *returnedString, int size, const char16_t *fileName)
{
    char *s = to_utf8(section), *k = to_utf8(key), *d = to_utf8(defaultValue), *file = to_utf8(fileName);
    char **lines;
    int count = file ? read_lines(file, &lines) : (lines = NULL, 0);
    const char *result = d ? d : "";
    char *value = NULL, *copy = NULL;
    int sectionLine = (s && k) ? find_section(lines, count, s) : -1;
    if (sectionLine >= 0 && find_key(lines, count, sectionLine, k, &value) >= 0)
        result = copy = strdup(trim(value));
    int n = to_utf16(result, returnedString, size);
    free(copy);
    if (lines) free_lines(lines, count);
    free(s); free(k); free(d); free(file);
    return n;
}

unsigned int WritePrivateProfileString(const char16_t *section, const char16_t *key, const char16_t *value,
                                       const char16_t *fileName)
{
    char *s = to_utf8(section), *k = to_utf8(key), *v = to_utf8(value), *file = to_utf8(fileName);
    unsigned int ok = 0;
    if (s && k && v && file) {
        char **lines;
        int count = read_lines(file, &lines);
        int sectionLine = find_section(lines, count, s);
        int keyLine = sectionLine >= 0 ? find_key(lines, count, sectionLine, k, NULL) : -1;
        FILE *f = fopen(file, "w");
        if (f) {
            int sectionEnd = sectionLine;
            if (sectionLine >= 0)
                while (sectionEnd + 1 < count && !is_section(lines[sectionEnd + 1], NULL)) sectionEnd++;
            for (int i = 0; i < count; i++) {
                if (i == keyLine) {
                    fprintf(f, "%s=%s\n", k, v);
                    continue;
                }
                fprintf(f, "%s\n", lines[i]);
                if (i == sectionEnd && keyLine < 0) fprintf(f, "%s=%s\n", k, v);
            }
            if (sectionLine < 0) fprintf(f, "[%s]\n%s=%s\n", s, k, v);
            ok = fclose(f) == 0;
        }
        free_lines(lines, count);
    }
    free(s); free(k); free(v); free(file);
    return ok;
}
