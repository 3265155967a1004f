/* Stand-in for the MT scale library MTScaleAPI: runs a task file (Task.xml -> DeviceList.xml -> command
   files -> data files), writes the MTTaskResult file and appends what it received to mtscale.txt. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

static void slashes(char *s)
{
    for (; *s; s++)
        if (*s == '\\')
            *s = '/';
}

/* Reads a whole file; NULL when it cannot be opened. */
static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(n + 1);
    if (buf && fread(buf, 1, n, f) != (size_t)n)
        n = 0;
    if (buf)
        buf[n] = 0;
    fclose(f);
    return buf;
}

/* Finds the next <tag> or <tag ...> at or after p; returns its content and sets *end to its closing tag. */
static const char *elem(const char *p, const char *tag, const char **end)
{
    size_t n = strlen(tag);
    char close[64];
    snprintf(close, sizeof close, "</%s>", tag);
    while ((p = strchr(p, '<')) != NULL) {
        p++;
        if (strncmp(p, tag, n) == 0 && (p[n] == '>' || p[n] == ' ' || p[n] == '/')) {
            const char *gt = strchr(p, '>');
            if (!gt)
                return NULL;
            if (gt[-1] == '/') {
                *end = gt + 1;
                return gt + 1;
            }
            *end = strstr(gt + 1, close);
            return *end ? gt + 1 : NULL;
        }
    }
    return NULL;
}

/* Copies the text of the first <tag> inside [from, to) into out ("" when absent). */
static void text(const char *from, const char *to, const char *tag, char *out, size_t size)
{
    const char *end;
    const char *s = elem(from, tag, &end);
    out[0] = 0;
    if (s && end <= to) {
        size_t n = (size_t)(end - s) < size - 1 ? (size_t)(end - s) : size - 1;
        memcpy(out, s, n);
        out[n] = 0;
    }
}

/* Copies the value of the first name="..." inside [from, to) into out ("" when absent). */
static void attr(const char *from, const char *to, const char *name, char *out, size_t size)
{
    char key[64];
    snprintf(key, sizeof key, " %s=\"", name);
    const char *s = strstr(from, key);
    out[0] = 0;
    if (s && s < to) {
        s += strlen(key);
        const char *e = strchr(s, '"');
        size_t n = e && (size_t)(e - s) < size - 1 ? (size_t)(e - s) : 0;
        memcpy(out, s, n);
        out[n] = 0;
    }
}

static int count(const char *xml, const char *tag)
{
    int n = 0;
    const char *end;
    while ((xml = elem(xml, tag, &end)) != NULL) {
        n++;
        xml = end;
    }
    return n;
}

/* Loads dir/name and checks it holds its root element; *code gets FileNotFound or InvalidFile on failure. */
static char *load(const char *dir, const char *name, const char *root, const char **code)
{
    char path[4096];
    if (name[0] == '/')
        snprintf(path, sizeof path, "%s", name);
    else
        snprintf(path, sizeof path, "%s%s", dir, name);
    slashes(path);
    char *xml = read_file(path);
    const char *end;
    if (!xml) {
        *code = "FileNotFound";
        return NULL;
    }
    if (!xml[0] || !elem(xml, root, &end)) {
        free(xml);
        *code = "InvalidFile";
        return NULL;
    }
    return xml;
}

int ExecuteTaskInFile(const char *taskId, const char *inputFile, const char *outputFile, int synch)
{
    char dir[4096], out[4096], id[256] = "", type[64] = "", devices[256] = "";
    const char *rc = "OK", *cmdRc, *end, *s;
    char *task, *list = NULL, *body = NULL;
    size_t bodySize = 0;
    FILE *log = fopen("mtscale.txt", "a");
    FILE *bf = open_memstream(&body, &bodySize);
    if (!log)
        log = stderr;

    snprintf(dir, sizeof dir, "%s", inputFile ? inputFile : "");
    slashes(dir);
    char *slash = strrchr(dir, '/');
    if (slash)
        slash[1] = 0;
    else
        dir[0] = 0;

    task = load("", inputFile ? inputFile : "", "MTTask", &rc);
    if (task) {
        text(task, task + strlen(task), "TaskID", id, sizeof id);
        text(task, task + strlen(task), "TaskType", type, sizeof type);
        text(task, task + strlen(task), "DataFile", devices, sizeof devices);
        list = devices[0] ? load(dir, devices, "Devices", &rc) : NULL;
        if (!devices[0])
            rc = "InvalidFile";
    }
    fprintf(log, "task=%s file=%s devices=%s result=%s\n", taskId ? taskId : "", inputFile ? inputFile : "",
            devices, list ? "OK" : rc);

    /* One ScaleResult per Scale element, one CommandResult per command file. */
    for (s = list; s && (s = elem(s, "Scale", &end)) != NULL; s = end) {
        char no[64], stype[128], addr[128], port[32], cmdFile[256];
        text(s, end, "ScaleNo", no, sizeof no);
        text(s, end, "ScaleType", stype, sizeof stype);
        text(s, end, "DataFile", cmdFile, sizeof cmdFile);
        attr(s, end, "Address", addr, sizeof addr);
        attr(s, end, "Port", port, sizeof port);
        fprintf(bf, "  <ScaleResults>\n    <ScaleResult>\n      <DeviceID>%s</DeviceID>\n      <ScaleNo>%s</ScaleNo>\n"
                "      <TaskStatus>Complete</TaskStatus>\n      <ScaleType>%s</ScaleType>\n", no, no, stype);

        char ctext[128] = "", cid[128] = "", control[64] = "", clear[16] = "", data[256] = "";
        int items = 0, keys = 0;
        cmdRc = "OK";
        char *cmd = cmdFile[0] ? load(dir, cmdFile, "Commands", &cmdRc) : NULL;
        if (!cmdFile[0])
            cmdRc = "InvalidFile";
        if (cmd) {
            const char *cEnd, *c = elem(cmd, "Command", &cEnd);
            if (!c) {
                cmdRc = "InvalidFile";
            } else {
                text(c, cEnd, "CommandText", ctext, sizeof ctext);
                text(c, cEnd, "CommandID", cid, sizeof cid);
                text(c, cEnd, "Control", control, sizeof control);
                text(c, cEnd, "ClearData", clear, sizeof clear);
                text(c, cEnd, "DataFile", data, sizeof data);
                if (data[0]) {
                    char *d = load(dir, data, "Data", &cmdRc);
                    if (d) {
                        items = count(d, "Item");
                        keys = count(d, "PresetKey");
                        free(d);
                    }
                }
            }
            free(cmd);
        }
        fprintf(bf, "      <ReturnCode>%s</ReturnCode>\n      <CommandResults>\n        <CommandResult>\n"
                "          <CommandID>%s</CommandID>\n          <CommandText>%s</CommandText>\n"
                "          <Control>%s</Control>\n          <TaskStatus>Complete</TaskStatus>\n"
                "          <Succeeded>%d</Succeeded>\n          <Failed>0</Failed>\n          <Total>%d</Total>\n"
                "          <ReturnCode>%s</ReturnCode>\n          <DataFile>%s</DataFile>\n        </CommandResult>\n"
                "      </CommandResults>\n    </ScaleResult>\n  </ScaleResults>\n",
                cmdRc, cid, ctext, control, items + keys, items + keys, cmdRc, data);
        fprintf(log, "task=%s scale=%s type=%s address=%s:%s command=%s id=%s control=%s clear=%s data=%s items=%d presetkeys=%d result=%s\n",
                id, no, stype, addr, port, cmdFile, cid, control, clear, data, items, keys, cmdRc);
        if (strcmp(cmdRc, "OK") != 0 && strcmp(rc, "OK") == 0)
            rc = cmdRc;
    }
    fclose(bf);
    if (log != stderr)
        fclose(log);

    if (outputFile && outputFile[0]) {
        snprintf(out, sizeof out, "%s", outputFile);
    } else {
        out[0] = 0;
        if (task)
            text(task, task + strlen(task), "OutputFile", out, sizeof out);
    }
    slashes(out);
    char now[32];
    time_t t = time(NULL);
    strftime(now, sizeof now, "%Y-%m-%dT%H:%M:%S", localtime(&t));
    FILE *f = fopen(out, "w");
    if (f) {
        fprintf(f, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<MTTaskResult>\n  <TaskID>%s</TaskID>\n"
                "  <TaskType>%s</TaskType>\n  <StartTime>%s</StartTime>\n  <EndTime>%s</EndTime>\n"
                "  <TaskStatus>Complete</TaskStatus>\n  <ProcessPercent>100</ProcessPercent>\n"
                "  <ReturnCode>%s</ReturnCode>\n  <OutputFile>%s</OutputFile>\n%s</MTTaskResult>\n",
                id[0] ? id : (taskId ? taskId : ""), type, now, now, rc, out, body);
        fclose(f);
    }
    free(body);
    free(list);
    free(task);
    return f != NULL;
}

/* Every task this stand-in starts has finished by the time ExecuteTaskInFile returns. */
char *QueryTask(const char *input)
{
    char id[256];
    text(input, input + strlen(input), "TaskID", id, sizeof id);
    size_t n = strlen(id) + 100;
    char *s = malloc(n);
    snprintf(s, n, "<MTTaskResult><TaskID>%s</TaskID><TaskStatus>Complete</TaskStatus></MTTaskResult>", id);
    return s;
}

void Free(void *p)
{
    free(p);
}
