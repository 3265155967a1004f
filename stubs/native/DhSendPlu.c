/* Stand-in for the Dahua scale library DhSendPlu: reads dhip.ini, dhpluversion.ini, dhplupathname.ini
   and the PLU file from the working folder, checks them and writes what it would send to dhsent.txt. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Reads the first line of a file (BOM and line end dropped); 0 when missing or empty. */
static int first_line(const char *path, char *out, size_t size)
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return 0;
    if (!fgets(out, (int)size, f))
        out[0] = 0;
    fclose(f);
    if (strncmp(out, "\xEF\xBB\xBF", 3) == 0)
        memmove(out, out + 3, strlen(out + 3) + 1);
    out[strcspn(out, "\r\n")] = 0;
    return out[0] != 0;
}

static int is_ipv4(const char *s, int *first)
{
    int parts = 0;
    while (parts < 4) {
        int v = 0, digits = 0;
        while (*s >= '0' && *s <= '9' && digits < 4) {
            v = v * 10 + (*s++ - '0');
            digits++;
        }
        if (!digits || digits > 3 || v > 255)
            return 0;
        if (parts == 0)
            *first = v;
        parts++;
        if (parts < 4 && *s++ != '.')
            return 0;
    }
    return *s == 0;
}

/* 0 ok, -1 dhip.ini, -2 dhpluversion.ini, -3 dhplupathname.ini, -4 PLU file missing,
   -5 PLU text empty or bad line, -6 communication fault (only 127.x.x.x is reachable here). */
int dhSendPluDefault(void)
{
    char line[4096], ip[64], path[4096];
    int first = 0;

    if (!first_line("dhip.ini", line, sizeof line))
        return -1;
    line[strcspn(line, "\t ")] = 0;
    if (!is_ipv4(line, &first))
        return -1;
    memcpy(ip, line, strlen(line) + 1);
    if (!first_line("dhpluversion.ini", line, sizeof line) || strncmp(line, "PLU_VERSION\t", 12) != 0)
        return -2;
    if (!first_line("dhplupathname.ini", line, sizeof line) || strncmp(line, "_PLU_PATH_\t", 11) != 0
        || !line[11])
        return -3;
    snprintf(path, sizeof path, "%s", line + 11);
    for (char *c = path; *c; c++)
        if (*c == '\\')
            *c = '/';

    FILE *f = fopen(path, "rb");
    if (!f)
        return -4;
    char *text = NULL;
    size_t size = 0, lines = 0;
    FILE *sent = open_memstream(&text, &size);
    int rc = 0;
    while (fgets(line, sizeof line, f)) {
        char *l = line;
        if (lines == 0 && strncmp(l, "\xEF\xBB\xBF", 3) == 0)
            l += 3;
        l[strcspn(l, "\r\n")] = 0;
        if (!l[0])
            continue;
        if (strncmp(l, "1P", 2) != 0 && strncmp(l, "!0", 2) != 0) {
            rc = -5;
            break;
        }
        fprintf(sent, "%s\n", l);
        lines++;
    }
    fclose(f);
    fclose(sent);
    if (rc == 0 && lines == 0)
        rc = -5;
    if (rc == 0 && first != 127)
        rc = -6;
    if (rc == 0) {
        FILE *out = fopen("dhsent.txt", "w");
        if (!out) {
            rc = -6;
        } else {
            fprintf(out, "%s\n%s", ip, text);
            fclose(out);
        }
    }
    free(text);
    return rc;
}
