/* Stand-in for the Dibal scale library commL: checks the scales and items it is given and writes the
   items into each scale's infodata file (one line per item, UTF-8) instead of sending them. */
#include <stdio.h>
#include <string.h>

typedef struct {
    int number;
    const char *ip;
    int port_out;
    int port;
    const char *scaleType;
    const char *display;
    const char *text2;
    int infotype;
    const char *infodata;
} DibalScale;

typedef struct {
    int plu;
    int combination;
    double price;
    const char *plu_name;
    int ExtKeyIndex;
    int count;
    const char *key4Normal;
    int promotionIndex;
    int ExtKeyData;
    int RestitutionIndex;
    const char *reserved;
    int useExcel;
} DibalItem;

static char error[512];

static const char *fail(int scale, const char *what)
{
    snprintf(error, sizeof error, "ERROR;%d;%s", scale, what);
    return error;
}

/* Returns "OK", or "ERROR;<scale number>;<reason>". */
const char *ItemsSend(const DibalScale *scales, int scaleCount, const DibalItem *items, int itemCount,
                      int retries, int timeoutSeconds)
{
    if (!scales || scaleCount <= 0)
        return fail(0, "no scale");
    if (!items || itemCount <= 0)
        return fail(0, "no item");
    if (retries <= 0 || timeoutSeconds <= 0)
        return fail(0, "bad retries or timeout");
    for (int i = 0; i < scaleCount; i++) {
        const DibalScale *s = &scales[i];
        if (!s->ip || !s->ip[0])
            return fail(s->number, "empty ip");
        if (s->port <= 0 || s->port_out <= 0)
            return fail(s->number, "bad port");
        if (!s->scaleType || (strcmp(s->scaleType, "GAMMA500") != 0 && strcmp(s->scaleType, "LSERIES") != 0))
            return fail(s->number, "unknown scale type");
        if (!s->infodata || !s->infodata[0])
            return fail(s->number, "empty infodata");
        for (int j = 0; j < itemCount; j++)
            if (items[j].plu < 0 || items[j].price < 0 || !items[j].plu_name)
                return fail(s->number, "bad item");

        char path[4096];
        snprintf(path, sizeof path, "%s", s->infodata);
        for (char *c = path; *c; c++)
            if (*c == '\\')
                *c = '/';
        FILE *f = fopen(path, "w");
        if (!f)
            return fail(s->number, "cannot write infodata");
        for (int j = 0; j < itemCount; j++) {
            const DibalItem *it = &items[j];
            fprintf(f, "%d\t%d\t%.2f\t%s\t%d\t%d\t%s\n", it->plu, it->combination, it->price, it->plu_name,
                    it->ExtKeyIndex, it->ExtKeyData, it->key4Normal ? it->key4Normal : "");
        }
        fclose(f);
    }
    return "OK";
}
