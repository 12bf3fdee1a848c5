/* Stand-in (README) for the two ini-file calls of Windows' kernel32.dll that MFunction imports,
 * mapped to this library by DCDL.exe.config off Windows. It works on plain ini files as Windows
 * documents: [section] headers and key=value lines, both matched without regard to case. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_LINES 4096

typedef struct { char *lines[MAX_LINES]; int count; } IniFile;

static void ini_read(IniFile *ini, const char *fileName)
{
    char buffer[4096];
    FILE *file = fopen(fileName, "r");
    ini->count = 0;
    if (file == NULL) return;
    while (ini->count < MAX_LINES && fgets(buffer, sizeof buffer, file) != NULL)
    {
        buffer[strcspn(buffer, "\r\n")] = '\0';
        ini->lines[ini->count++] = strdup(buffer);
    }
    fclose(file);
}

static void ini_free(IniFile *ini)
{
    for (int i = 0; i < ini->count; i++) free(ini->lines[i]);
}

/* Copies the text between first and last, without the blanks around it. */
static void trimmed(const char *first, const char *last, char *out, size_t size)
{
    while (first < last && isspace((unsigned char)*first)) first++;
    while (last > first && isspace((unsigned char)last[-1])) last--;
    size_t length = (size_t)(last - first) < size - 1 ? (size_t)(last - first) : size - 1;
    memcpy(out, first, length);
    out[length] = '\0';
}

/* The section name of a "[name]" line, or 0 when the line is no header. */
static int section_of(const char *line, char *name, size_t size)
{
    while (isspace((unsigned char)*line)) line++;
    const char *end = strchr(line, ']');
    if (*line != '[' || end == NULL) return 0;
    trimmed(line + 1, end, name, size);
    return 1;
}

/* The key and value of a "key=value" line, or 0 when the line has no "=". */
static int key_of(const char *line, char *key, size_t keySize, char *value, size_t valueSize)
{
    const char *equal = strchr(line, '=');
    if (equal == NULL) return 0;
    trimmed(line, equal, key, keySize);
    trimmed(equal + 1, equal + strlen(equal), value, valueSize);
    return 1;
}

/* Finds the section's header line and the line after its last line; -1 when it is missing. */
static int find_section(const IniFile *ini, const char *section, int *end)
{
    char name[1024];
    for (int i = 0; i < ini->count; i++)
    {
        if (!section_of(ini->lines[i], name, sizeof name) || strcasecmp(name, section) != 0) continue;
        for (*end = i + 1; *end < ini->count && !section_of(ini->lines[*end], name, sizeof name); (*end)++) {}
        return i;
    }
    return -1;
}

static int find_key(const IniFile *ini, int first, int end, const char *key, char *value, size_t valueSize)
{
    char name[1024];
    for (int i = first; i < end; i++)
    {
        if (key_of(ini->lines[i], name, sizeof name, value, valueSize) && strcasecmp(name, key) == 0) return i;
    }
    return -1;
}

unsigned int GetPrivateProfileStringA(const char *section, const char *key, const char *defaultValue,
                                      char *returned, unsigned int size, const char *fileName)
{
    IniFile ini;
    char value[4096];
    int end, header = -1, line = -1;
    if (returned == NULL || size == 0) return 0;
    ini_read(&ini, fileName);
    if (section != NULL && key != NULL) header = find_section(&ini, section, &end);
    if (header >= 0) line = find_key(&ini, header + 1, end, key, value, sizeof value);
    if (line < 0)
    {
        /* Trailing blanks of the default are dropped. */
        snprintf(value, sizeof value, "%s", defaultValue == NULL ? "" : defaultValue);
        for (size_t length = strlen(value); length > 0 && isspace((unsigned char)value[length - 1]); ) value[--length] = '\0';
    }
    else
    {
        size_t length = strlen(value);
        /* A value in matching quotes loses them. */
        if (length >= 2 && (value[0] == '"' || value[0] == '\'') && value[length - 1] == value[0])
        {
            memmove(value, value + 1, length - 2);
            value[length - 2] = '\0';
        }
    }
    ini_free(&ini);
    strncpy(returned, value, size - 1);
    returned[size - 1] = '\0';
    return (unsigned int)strlen(returned);
}

int WritePrivateProfileStringA(const char *section, const char *key, const char *text, const char *fileName)
{
    IniFile ini;
    char value[4096], *added = NULL;
    int end = 0, removeFirst = -1, removeEnd = -1, insertAt = -1;
    if (section == NULL) return 0;
    ini_read(&ini, fileName);
    int header = find_section(&ini, section, &end);

    if (key == NULL)
    {
        /* A null key removes the whole section. */
        if (header >= 0) { removeFirst = header; removeEnd = end; }
    }
    else
    {
        int line = header >= 0 ? find_key(&ini, header + 1, end, key, value, sizeof value) : -1;
        if (text == NULL)
        {
            /* A null value removes the key. */
            if (line >= 0) { removeFirst = line; removeEnd = line + 1; }
        }
        else
        {
            added = malloc(strlen(key) + strlen(text) + 2);
            sprintf(added, "%s=%s", key, text);
            if (line >= 0)
            {
                free(ini.lines[line]);
                ini.lines[line] = added;
                added = NULL;
            }
            else if (header >= 0)
            {
                /* A new key goes after the section's last non-empty line. */
                for (insertAt = end; insertAt > header + 1 && ini.lines[insertAt - 1][0] == '\0'; insertAt--) {}
            }
        }
    }

    FILE *file = fopen(fileName, "w");
    if (file == NULL) { ini_free(&ini); free(added); return 0; }
    for (int i = 0; i <= ini.count; i++)
    {
        if (i == insertAt) fprintf(file, "%s\r\n", added);
        if (i < ini.count && (i < removeFirst || i >= removeEnd)) fprintf(file, "%s\r\n", ini.lines[i]);
    }
    if (added != NULL && insertAt < 0) fprintf(file, "[%s]\r\n%s\r\n", section, added);
    fclose(file);
    ini_free(&ini);
    free(added);
    return 1;
}
