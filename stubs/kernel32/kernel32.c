/*
 * Stand-in for kernel32's two INI calls that src/frmBatchTypeSelect.cs imports, so that Mono
 * finds them off Windows as libkernel32.so (built by src/BELNOREX.csproj). It reads and writes
 * the INI file at the path it is given, as given: "C:\\BatchTypeSelect.ini" is a file of that
 * name in the working directory.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Cuts the blanks off both ends of s in place and returns its first non-blank character. */
static char *trim(char *s)
{
    char *end;

    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* 1 when line (changed in place) is a [section] header; name then points at its name. */
static int section_of(char *line, char **name)
{
    char *s = trim(line), *close = strchr(s, ']');

    if (*s != '[' || !close) return 0;
    *close = '\0';
    *name = trim(s + 1);
    return 1;
}

/* 1 when line (changed in place) is key=value for key; value then points at the value. */
static int value_of(char *line, const char *key, char **value)
{
    char *eq = strchr(line, '=');

    if (!eq) return 0;
    *eq = '\0';
    if (strcasecmp(trim(line), key) != 0) return 0;
    *value = trim(eq + 1);
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    FILE *f = fopen(filePath, "r");
    char *line = NULL, *name, *value;
    const char *found = def ? def : "";
    size_t cap = 0;
    int in_section = 0, len = 0;

    if (f) {
        while (getline(&line, &cap, f) != -1) {
            if (section_of(line, &name)) in_section = strcasecmp(name, section) == 0;
            else if (in_section && value_of(line, key, &value)) { found = value; break; }
        }
        fclose(f);
    }
    if (size > 0) {
        len = (int)strlen(found);
        if (len > size - 1) len = size - 1;
        memcpy(retVal, found, len);
        retVal[len] = '\0';
    }
    free(line);
    return len;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *filePath)
{
    FILE *f = fopen(filePath, "r");
    char *old = NULL, *line, *next, *copy, *name, *value;
    size_t len = 0;
    int in_section = 0, done = 0;

    if (f) {
        fseek(f, 0, SEEK_END);
        len = ftell(f);
        rewind(f);
        old = malloc(len + 1);
        len = fread(old, 1, len, f);
        old[len] = '\0';
        fclose(f);
    }
    if (!(f = fopen(filePath, "w"))) {
        free(old);
        return 0;
    }
    for (line = old; line && *line; line = next) {
        next = strchr(line, '\n');
        next = next ? next + 1 : line + strlen(line);
        copy = strndup(line, next - line);
        if (!done && section_of(copy, &name)) {
            /* The key was not in its section: it goes at the section's end. */
            if (in_section) { fprintf(f, "%s=%s\n", key, val); done = 1; }
            in_section = strcasecmp(name, section) == 0;
        } else if (!done && in_section && value_of(copy, key, &value)) {
            fprintf(f, "%s=%s\n", key, val);
            done = 1;
            free(copy);
            continue;
        }
        fwrite(line, 1, next - line, f);
        if (next[-1] != '\n') fputc('\n', f);
        free(copy);
    }
    if (!done) {
        if (!in_section) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, val);
    }
    free(old);
    return fclose(f) == 0;
}
