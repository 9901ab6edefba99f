/* Stand-in for AppRLibShim.dll's device enumeration: lists the audio and webcam devices that a text file on this
   machine names, one a line as "microphone: NAME", "speaker: NAME" or "webcam: NAME". The file is the one that
   OBROTRO_DEVICES_FILE names (default ~/.obrotro/devices.txt); each *_Start reads it afresh. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_DEVICES 64
#define MAX_NAME 256

static char audio_names[MAX_DEVICES][MAX_NAME];
static int audio_count;
static char webcam_names[MAX_DEVICES][MAX_NAME];
static int webcam_count;

/* Reads the names of one kind of device from the devices file into names; returns how many. */
static int read_devices(const char *kind, char names[][MAX_NAME])
{
    char path[1024];
    const char *file = getenv("OBROTRO_DEVICES_FILE");
    if (file == NULL || *file == '\0')
    {
        const char *home = getenv("HOME");
        snprintf(path, sizeof path, "%s/.obrotro/devices.txt", home ? home : ".");
        file = path;
    }
    FILE *f = fopen(file, "r");
    if (f == NULL)
        return 0;
    int count = 0;
    size_t kind_length = strlen(kind);
    char line[MAX_NAME + 32];
    while (count < MAX_DEVICES && fgets(line, sizeof line, f) != NULL)
    {
        line[strcspn(line, "\r\n")] = '\0';
        if (strncmp(line, kind, kind_length) != 0 || line[kind_length] != ':')
            continue;
        const char *name = line + kind_length + 1;
        while (*name == ' ' || *name == '\t')
            name++;
        snprintf(names[count++], MAX_NAME, "%s", name);
    }
    fclose(f);
    return count;
}

int EnumerateAudioDevices_Start(int bInput)
{
    audio_count = read_devices(bInput ? "microphone" : "speaker", audio_names);
    return audio_count;
}

const char *EnumerateAudioDevices_GetName(int index, int bInput)
{
    (void)bInput;
    return index >= 0 && index < audio_count ? audio_names[index] : NULL;
}

void EnumerateAudioDevices_End(void)
{
    audio_count = 0;
}

int EnumerateWebCams_Start(void)
{
    webcam_count = read_devices("webcam", webcam_names);
    return webcam_count;
}

const char *EnumerateWebCams_GetName(int index)
{
    return index >= 0 && index < webcam_count ? webcam_names[index] : NULL;
}

void EnumerateWebCams_End(void)
{
    webcam_count = 0;
}
