/*
 * Stand-in for Windows' kernel32 INI calls, used by Thesis.Utility.INIFile through DllImport("kernel32").
 * Mono looks for libkernel32.so; this file builds it (gcc -shared -fPIC). It really reads and writes
 * INI files: [section] headers, key=value lines, names matched without regard to case.
 * Paths arrive as UTF-8 with Windows backslashes, which are turned into '/'.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
    return s;
}

/* Reads the whole file; NULL when it can't be opened. */
static char *read_all(const char *path, long *len)
{
    FILE *f = fopen(path, "rb");
    char *buf;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *len = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(*len + 1);
    *len = (long)fread(buf, 1, *len, f);
    buf[*len] = '\0';
    fclose(f);
    return buf;
}

/* Is this line "[section]" for the given section? */
static int is_section(const char *line, const char *section)
{
    char tmp[1024], *t, *end;
    strncpy(tmp, line, sizeof tmp - 1);
    tmp[sizeof tmp - 1] = '\0';
    t = trim(tmp);
    if (*t != '[' || !(end = strchr(t, ']'))) return 0;
    *end = '\0';
    return strcasecmp(trim(t + 1), section) == 0;
}

/* If the line is "key=value" for the given key, returns a pointer to the value within line. */
static char *key_value(char *line, const char *key)
{
    char *eq = strchr(line, '='), save;
    int match;
    if (!eq || *trim(line) == ';' || *trim(line) == '[') return NULL;
    save = *eq;
    *eq = '\0';
    match = strcasecmp(trim(line), key) == 0;
    *eq = save;
    return match ? trim(eq + 1) : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char *path = unix_path(file), *data, *line, *value = NULL, *next;
    long len;
    int in_section = 0;
    const char *result = def ? def : "";

    data = read_all(path, &len);
    free(path);
    if (data)
    {
        for (line = data; line && !value; line = next)
        {
            next = strchr(line, '\n');
            if (next) *next++ = '\0';
            if (strchr(trim(line), '[') == trim(line))
                in_section = is_section(line, section);
            else if (in_section)
                value = key_value(line, key);
        }
        if (value) result = value;
    }
    if (size > 0)
    {
        strncpy(ret, result, size - 1);
        ret[size - 1] = '\0';
    }
    len = size > 0 ? (long)strlen(ret) : 0;
    free(data);
    return (int)len;
}

int WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char *path = unix_path(file), *data, *line, *next, *copy;
    long len = 0;
    int in_section = 0, section_seen = 0, written = 0;
    FILE *out;

    data = read_all(path, &len);
    if (!data) data = strdup("");
    out = fopen(path, "wb");
    free(path);
    if (!out) { free(data); return 0; }

    for (line = data; *line; line = next)
    {
        next = strchr(line, '\n');
        if (next) *next++ = '\0'; else next = line + strlen(line);
        copy = strdup(line);
        if (strchr(trim(copy), '[') == trim(copy))
        {
            if (in_section && !written) { fprintf(out, "%s=%s\n", key, val); written = 1; }
            in_section = is_section(line, section);
            section_seen |= in_section;
            fprintf(out, "%s\n", line);
        }
        else if (in_section && !written && key_value(copy, key))
        {
            fprintf(out, "%s=%s\n", key, val);
            written = 1;
        }
        else if (*trim(copy) || !in_section || written)
            fprintf(out, "%s\n", line);
        free(copy);
    }
    if (!written)
    {
        if (!section_seen) fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, val);
    }
    fclose(out);
    free(data);
    return 1;
}
