/*
 * Stand-in for NetCalc.dll, the native client of the network licence server; neither the
 * library nor the server can be had here. It stands for a licence server that always refuses:
 * whatever the request, the date or any setting, it grants nothing. LOCK and INFO answer each
 * program with -40, UNLOCK with -11; IS_SERVER_ACTIVE, STORE_ACTIVATION and STORE_DEACTIVATION
 * succeed. With NETCALC_OFFLINE=1 every request fails with -20, as when the server can't be
 * reached. The computer's data are this machine's own. Built as libNetCalc.so, which Mono loads
 * for DllImport("NetCalc.dll").
 */
#include <pwd.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/statvfs.h>
#include <sys/utsname.h>
#include <unistd.h>

/* NetCalc.NetCalcString: a UTF-16 string and its terminator. */
typedef struct
{
    uint16_t *value;
    uint16_t terminator;
} NetCalcString;

enum { UNLOCK = 0, LOCK = 1, INFO = 2, STORE_ACTIVATION = 3, STORE_DEACTIVATION = 4, IS_SERVER_ACTIVE = 7 };

#define NETCALC_ERROR_SUCCESS 0
#define NETCALC_ERROR_SERVER_CONNECTION -20
#define NETCALC_GENERAL_RESPONSE_TRUE -10
#define NETCALC_RESPONSE_TRUE_UNLOCK -11
#define NETCALC_RESPONSE_FALSE -40

static char *error_log;

/* Growing UTF-8 text. */
typedef struct
{
    char *text;
    size_t length;
} Text;

static void append(Text *t, const char *format, ...)
{
    va_list args;
    va_start(args, format);
    int n = vsnprintf(NULL, 0, format, args);
    va_end(args);
    t->text = realloc(t->text, t->length + n + 1);
    va_start(args, format);
    vsnprintf(t->text + t->length, n + 1, format, args);
    va_end(args);
    t->length += n;
}

/* Appends s as the inside of a JSON string. */
static void append_escaped(Text *t, const char *s)
{
    for (; *s; s++)
    {
        if (*s == '"' || *s == '\\')
            append(t, "\\%c", *s);
        else if ((unsigned char)*s < 0x20)
            append(t, "\\u%04x", *s);
        else
            append(t, "%c", *s);
    }
}

static NetCalcString *new_netcalc_string(const char *utf8)
{
    size_t n = strlen(utf8), k = 0;
    uint16_t *value = malloc((n + 1) * sizeof(uint16_t));
    const unsigned char *s = (const unsigned char *)utf8;
    while (*s)
    {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= more ? 0x3F >> more : 0x7F;
        while (more-- > 0 && (*s & 0xC0) == 0x80)
            c = (c << 6) | (*s++ & 0x3F);
        if (c >= 0x10000)
        {
            value[k++] = 0xD800 | ((c - 0x10000) >> 10);
            c = 0xDC00 | (c & 0x3FF);
        }
        value[k++] = (uint16_t)c;
    }
    value[k] = 0;
    NetCalcString *result = malloc(sizeof(NetCalcString));
    result->value = value;
    result->terminator = 0;
    return result;
}

static char *to_utf8(const uint16_t *s)
{
    Text t = { NULL, 0 };
    append(&t, "%s", "");
    for (; s && *s; s++)
    {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (c < 0x80)
            append(&t, "%c", c);
        else if (c < 0x800)
            append(&t, "%c%c", 0xC0 | c >> 6, 0x80 | (c & 0x3F));
        else if (c < 0x10000)
            append(&t, "%c%c%c", 0xE0 | c >> 12, 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
        else
            append(&t, "%c%c%c%c", 0xF0 | c >> 18, 0x80 | (c >> 12 & 0x3F), 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
    }
    return t.text;
}

/* Reads the JSON string at *p (after its opening quote) and moves *p past it. */
static char *read_json_string(const char **p)
{
    Text t = { NULL, 0 };
    append(&t, "%s", "");
    const char *s = *p;
    while (*s && *s != '"')
    {
        if (*s == '\\' && s[1])
        {
            s++;
            if (*s == 'u')
            {
                uint16_t unit[2] = { (uint16_t)strtol((char[]){ s[1], s[2], s[3], s[4], 0 }, NULL, 16), 0 };
                char *c = to_utf8(unit);
                append(&t, "%s", c);
                free(c);
                s += 4;
            }
            else
                append(&t, "%c", *s == 'n' ? '\n' : *s == 't' ? '\t' : *s == 'r' ? '\r' : *s);
        }
        else
            append(&t, "%c", *s);
        s++;
    }
    *p = *s ? s + 1 : s;
    return t.text;
}

/* Points after the ':' of "key" in the JSON object, or NULL. */
static const char *find_value(const char *json, const char *key)
{
    char pattern[64];
    snprintf(pattern, sizeof pattern, "\"%s\"", key);
    const char *p = strstr(json, pattern);
    if (!p)
        return NULL;
    p += strlen(pattern);
    while (*p == ' ' || *p == '\t' || *p == '\r' || *p == '\n' || *p == ':')
        p++;
    return p;
}

/* The string value of "key", or an empty string when it is missing or null. */
static char *read_string_value(const char *json, const char *key)
{
    const char *p = find_value(json, key);
    if (!p || *p != '"')
        return strdup("");
    p++;
    return read_json_string(&p);
}

static const char *action_name(int action)
{
    switch (action)
    {
        case UNLOCK: return "UNLOCK";
        case LOCK: return "LOCK";
        case INFO: return "INFO";
        case STORE_ACTIVATION: return "STORE_ACTIVATION";
        case STORE_DEACTIVATION: return "STORE_DEACTIVATION";
        case IS_SERVER_ACTIVE: return "IS_SERVER_ACTIVE";
        default: return "UNKNOWN";
    }
}

int ExecuteRequestNetCalc(NetCalcString *request, NetCalcString **response)
{
    char *json = to_utf8(request ? request->value : NULL);
    char *actionText = read_string_value(json, "Action");
    int action = atoi(actionText);
    char *user = read_string_value(json, "WindowsUserName");
    char *host = read_string_value(json, "HardwareName");

    Text products = { NULL, 0 };
    append(&products, "%s", "");
    const char *p = find_value(json, "ProductsNumbers");
    if (p && *p == '[')
    {
        while (*p && *p != ']')
        {
            if (*p++ == '"')
            {
                char *product = read_json_string(&p);
                append(&products, "%s%s", products.length ? " " : "", product);
                free(product);
            }
        }
    }

    const char *offline = getenv("NETCALC_OFFLINE");
    int result = offline && strcmp(offline, "1") == 0 ? NETCALC_ERROR_SERVER_CONNECTION : NETCALC_ERROR_SUCCESS;

    if (result == NETCALC_ERROR_SUCCESS && (action == LOCK || action == INFO || action == UNLOCK) && response)
    {
        int code = action == UNLOCK ? NETCALC_RESPONSE_TRUE_UNLOCK : NETCALC_RESPONSE_FALSE;
        Text answer = { NULL, 0 };
        append(&answer, "{\"code\": %d, \"message\": \"The network licence server answered.\", \"answers\": [",
            NETCALC_GENERAL_RESPONSE_TRUE);
        const char *product = products.text;
        while (*product)
        {
            size_t length = strcspn(product, " ");
            append(&answer, "%s{\"code\": %d, \"message\": \"Program %.*s: %s\", \"ThisComputer\": \"",
                product == products.text ? "" : ", ", code, (int)length, product,
                action == UNLOCK ? "no licence is held by this computer." : "no network licence is granted.");
            append_escaped(&answer, user);
            append(&answer, " - ");
            append_escaped(&answer, host);
            append(&answer, ";\", \"Program\": \"%.*s - %.*s;\", \"LicensesBeforeLaunch\": \"All - 0;Taken - 0;Free - 0;\", "
                "\"ComputersWithALicense\": []}", (int)length, product, (int)length, product);
            product += length;
            product += *product == ' ';
        }
        append(&answer, "]}");
        *response = new_netcalc_string(answer.text);
        free(answer.text);
    }

    Text line = { error_log, error_log ? strlen(error_log) : 0 };
    append(&line, "%s [%s] %d\n", action_name(action), products.text, result);
    error_log = line.text;

    free(json);
    free(actionText);
    free(user);
    free(host);
    free(products.text);
    return result;
}

void ReleaseNetCalcString(NetCalcString *netCalcString)
{
    if (netCalcString)
    {
        free(netCalcString->value);
        free(netCalcString);
    }
}

NetCalcString *GetHardwareUUID(void)
{
    char id[128] = "";
    FILE *file = fopen("/etc/machine-id", "r");
    if (file)
    {
        if (!fgets(id, sizeof id, file))
            id[0] = 0;
        fclose(file);
    }
    id[strcspn(id, "\r\n")] = 0;
    return new_netcalc_string(id);
}

NetCalcString *GetHardwareName(void)
{
    char name[256] = "";
    gethostname(name, sizeof name - 1);
    return new_netcalc_string(name);
}

NetCalcString *GetWindowsVolumeSN(void)
{
    char serial[32] = "";
    struct statvfs fs;
    if (statvfs("/", &fs) == 0)
        snprintf(serial, sizeof serial, "%lX", (unsigned long)fs.f_fsid);
    return new_netcalc_string(serial);
}

NetCalcString *GetWindowsUserName(void)
{
    struct passwd *user = getpwuid(geteuid());
    return new_netcalc_string(user ? user->pw_name : "");
}

NetCalcString *GetWindowsInfo(void)
{
    char info[512] = "";
    struct utsname system;
    if (uname(&system) == 0)
        snprintf(info, sizeof info, "%s %s %s", system.sysname, system.release, system.machine);
    return new_netcalc_string(info);
}

NetCalcString *GetInstalledISLList(void)
{
    return new_netcalc_string("");
}

NetCalcString *GetNetCalcErrorLog(void)
{
    return new_netcalc_string(error_log ? error_log : "");
}
