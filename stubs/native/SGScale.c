/* Stand-in for the Shugang scale library SGScale: accepts connections to ip:2000+last octet, records
   each preset key sent into sgkeys.txt in the working folder, and empties that file on DelPSKFile. */
#include <stdio.h>
#include <string.h>

typedef struct {
    int RecordNo;
    int PageNo;
    int KeyNo;
    int KeySwitchNo;
    int Status;
    unsigned char PSKName[36];
} PresetKey;

#define MAX_HANDLES 16
static int open_handles[MAX_HANDLES];

static int valid(int handle)
{
    return handle > 0 && handle <= MAX_HANDLES && open_handles[handle - 1];
}

/* Positive handle; -1 not a dotted IPv4 address, -2 port is not 2000 + last octet, -3 no free handle. */
int Connect(const char *ip, int port)
{
    int octets[4], end = 0;
    if (!ip || sscanf(ip, "%3d.%3d.%3d.%3d%n", &octets[0], &octets[1], &octets[2], &octets[3], &end) != 4
        || ip[end] != 0)
        return -1;
    for (int i = 0; i < 4; i++)
        if (octets[i] < 0 || octets[i] > 255)
            return -1;
    if (port != 2000 + octets[3])
        return -2;
    for (int i = 0; i < MAX_HANDLES; i++) {
        if (!open_handles[i]) {
            open_handles[i] = 1;
            return i + 1;
        }
    }
    return -3;
}

/* 6 accepted; -1 bad handle, 1 bad key number, 2 cannot record the key. */
int SendPresetKey(int handle, PresetKey *key)
{
    if (!valid(handle))
        return -1;
    if (!key || key->KeyNo <= 0)
        return 1;
    FILE *f = fopen("sgkeys.txt", "a");
    if (!f)
        return 2;
    fprintf(f, "%d\t%d\t%.*s\n", key->KeyNo, key->KeySwitchNo, (int)strnlen((const char *)key->PSKName, 36),
            (const char *)key->PSKName);
    fclose(f);
    return 6;
}

/* 0 done, -1 bad handle, -2 cannot empty sgkeys.txt. */
int DelPSKFile(int handle)
{
    if (!valid(handle))
        return -1;
    FILE *f = fopen("sgkeys.txt", "w");
    if (!f)
        return -2;
    fclose(f);
    return 0;
}

/* 0 released, -1 bad handle. */
int Disconnect(int handle)
{
    if (!valid(handle))
        return -1;
    open_handles[handle - 1] = 0;
    return 0;
}
