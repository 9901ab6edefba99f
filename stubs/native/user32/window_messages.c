/* Stand-in for user32's RegisterWindowMessage on Linux: each message name gets one number in 0xC000..0xFFFF for the
   process, the same for the same name (compared case-insensitively). */
#include <stdlib.h>
#include <uchar.h>

static char16_t *names[0x4000];
static unsigned int registered;

static int same_name(const char16_t *a, const char16_t *b)
{
    for (; *a && *b; a++, b++) {
        char16_t x = (*a >= 'a' && *a <= 'z') ? *a - 32 : *a, y = (*b >= 'a' && *b <= 'z') ? *b - 32 : *b;
        if (x != y) return 0;
    }
    return *a == *b;
}

unsigned int RegisterWindowMessage(const char16_t *name)
{
    if (!name || !*name) return 0;
    for (unsigned int i = 0; i < registered; i++)
        if (same_name(names[i], name)) return 0xC000 + i;
    if (registered == sizeof names / sizeof names[0]) return 0;
    size_t n = 0;
    while (name[n]) n++;
    char16_t *copy = malloc((n + 1) * sizeof(char16_t));
    for (size_t i = 0; i <= n; i++) copy[i] = name[i];
    names[registered] = copy;
    return 0xC000 + registered++;
}
