/* Stand-in for Windows' winhttp.dll on Linux/Mono: the WinHTTP functions ServerHelper's WinHttp class calls, doing the HTTP work with libcurl. */
#include <curl/curl.h>
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;
typedef int BOOL;
typedef uint32_t DWORD;

#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_WINHTTP_TIMEOUT 12002
#define ERROR_WINHTTP_NAME_NOT_RESOLVED 12007
#define ERROR_WINHTTP_CANNOT_CONNECT 12029
#define ERROR_WINHTTP_CONNECTION_ERROR 12030
#define ERROR_WINHTTP_REDIRECT_FAILED 12156
#define ERROR_WINHTTP_SECURE_FAILURE 12175
#define ERROR_WINHTTP_UNABLE_TO_DOWNLOAD_SCRIPT 12167

#define WINHTTP_ACCESS_TYPE_NO_PROXY 1
#define WINHTTP_ACCESS_TYPE_NAMED_PROXY 3
#define WINHTTP_FLAG_SECURE 0x00800000
#define WINHTTP_ADDREQ_FLAG_COALESCE_WITH_SEMICOLON 0x01000000
#define WINHTTP_OPTION_PROXY 38
#define WINHTTP_OPTION_DISABLE_FEATURE 63
#define WINHTTP_OPTION_PROXY_USERNAME 0x1002
#define WINHTTP_OPTION_PROXY_PASSWORD 0x1003
#define WINHTTP_DISABLE_REDIRECTS 2
#define WINHTTP_QUERY_STATUS_CODE 19
#define WINHTTP_QUERY_RAW_HEADERS_CRLF 22

/* Mono's SetLastError reads errno after the call. */
static BOOL ok(void) { errno = 0; return 1; }
static BOOL fail(int err) { errno = err; return 0; }

enum { H_SESSION = 0x5e55, H_CONNECT, H_REQUEST };

typedef struct { char *p; size_t n, cap; } buf_t;

static void buf_add(buf_t *b, const void *d, size_t n)
{
    if (b->n + n + 1 > b->cap) {
        b->cap = (b->n + n + 1) * 2;
        b->p = realloc(b->p, b->cap);
    }
    memcpy(b->p + b->n, d, n);
    b->n += n;
    b->p[b->n] = 0;
}

typedef struct {
    int type;
    char *agent, *proxy, *bypass;
    long connect_ms, receive_ms;
} session_t;

typedef struct {
    int type;
    session_t s; /* settings copied from the session */
    char *host;
    unsigned short port;
} connect_t;

typedef struct {
    int type;
    connect_t c;
    char *verb, *path;
    int secure, no_redirects;
    char *proxy, *bypass, *proxy_user, *proxy_pwd;
    buf_t headers; /* "Name: value\n" lines */
    buf_t body;
    buf_t resp_headers;
    buf_t resp_body;
    size_t read_pos;
    long status;
} request_t;

static char *dupstr(const char *s) { return s ? strdup(s) : NULL; }

/* UTF-16 -> UTF-8; len < 0 means NUL-terminated. */
static char *utf8(const WCHAR *w, long len)
{
    buf_t b = {0};
    if (!w) return NULL;
    buf_add(&b, "", 0);
    for (long i = 0; len < 0 ? w[i] != 0 : i < len; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && (len < 0 || i + 1 < len) && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        unsigned char o[4];
        size_t n;
        if (c < 0x80) { o[0] = c; n = 1; }
        else if (c < 0x800) { o[0] = 0xC0 | c >> 6; o[1] = 0x80 | (c & 63); n = 2; }
        else if (c < 0x10000) { o[0] = 0xE0 | c >> 12; o[1] = 0x80 | (c >> 6 & 63); o[2] = 0x80 | (c & 63); n = 3; }
        else { o[0] = 0xF0 | c >> 18; o[1] = 0x80 | (c >> 12 & 63); o[2] = 0x80 | (c >> 6 & 63); o[3] = 0x80 | (c & 63); n = 4; }
        buf_add(&b, o, n);
    }
    return b.p;
}

/* UTF-8 -> UTF-16 code units (NUL-terminated); *units gets the count without the NUL. */
static WCHAR *utf16(const char *s, size_t n, size_t *units)
{
    WCHAR *w = malloc((n + 1) * sizeof(WCHAR));
    size_t k = 0;
    for (size_t i = 0; i < n;) {
        unsigned char c = s[i];
        uint32_t cp;
        int extra;
        if (c < 0x80) { cp = c; extra = 0; }
        else if ((c & 0xE0) == 0xC0) { cp = c & 0x1F; extra = 1; }
        else if ((c & 0xF0) == 0xE0) { cp = c & 0x0F; extra = 2; }
        else if ((c & 0xF8) == 0xF0) { cp = c & 0x07; extra = 3; }
        else { cp = c; extra = 0; } /* not UTF-8: take the byte as Latin-1 */
        if (extra && i + extra >= n) { cp = c; extra = 0; }
        for (int j = 1; j <= extra; j++) {
            if ((s[i + j] & 0xC0) != 0x80) { cp = c; extra = 0; break; }
            cp = cp << 6 | (s[i + j] & 0x3F);
        }
        i += 1 + extra;
        if (cp >= 0x10000) {
            cp -= 0x10000;
            w[k++] = 0xD800 + (cp >> 10);
            w[k++] = 0xDC00 + (cp & 0x3FF);
        } else {
            w[k++] = cp;
        }
    }
    w[k] = 0;
    if (units) *units = k;
    return w;
}

static void *handle(void *h, int type)
{
    if (!h || *(int *)h != type) return NULL;
    return h;
}

__attribute__((constructor)) static void init(void) { curl_global_init(CURL_GLOBAL_ALL); }

void *WinHttpOpen(const WCHAR *agent, DWORD access, const WCHAR *proxy, const WCHAR *bypass, DWORD flags)
{
    session_t *s = calloc(1, sizeof *s);
    s->type = H_SESSION;
    s->agent = utf8(agent, -1);
    /* The default access type reads the machine's WinHTTP proxy setting, which is "direct" here. */
    if (access == WINHTTP_ACCESS_TYPE_NAMED_PROXY) {
        s->proxy = utf8(proxy, -1);
        s->bypass = utf8(bypass, -1);
    }
    s->connect_ms = 60000;
    s->receive_ms = 30000;
    ok();
    return s;
}

BOOL WinHttpSetTimeouts(void *h, int resolve, int connect, int send, int receive)
{
    session_t *s = handle(h, H_SESSION);
    if (!s) return fail(ERROR_INVALID_HANDLE);
    s->connect_ms = connect;
    s->receive_ms = receive;
    return ok();
}

void *WinHttpConnect(void *h, const WCHAR *server, unsigned short port, DWORD reserved)
{
    session_t *s = handle(h, H_SESSION);
    if (!s) { fail(ERROR_INVALID_HANDLE); return NULL; }
    if (!server || !server[0]) { fail(ERROR_INVALID_PARAMETER); return NULL; }
    connect_t *c = calloc(1, sizeof *c);
    c->type = H_CONNECT;
    c->s = *s;
    c->s.agent = dupstr(s->agent);
    c->s.proxy = dupstr(s->proxy);
    c->s.bypass = dupstr(s->bypass);
    c->host = utf8(server, -1);
    c->port = port;
    ok();
    return c;
}

void *WinHttpOpenRequest(void *h, const WCHAR *verb, const WCHAR *object, const WCHAR *version,
                         const WCHAR *referrer, const WCHAR *accept, DWORD flags)
{
    connect_t *c = handle(h, H_CONNECT);
    if (!c) { fail(ERROR_INVALID_HANDLE); return NULL; }
    request_t *r = calloc(1, sizeof *r);
    r->type = H_REQUEST;
    r->c = *c;
    r->c.s.agent = dupstr(c->s.agent);
    r->c.s.proxy = r->c.s.bypass = NULL;
    r->c.host = dupstr(c->host);
    r->verb = verb ? utf8(verb, -1) : strdup("GET");
    r->secure = (flags & WINHTTP_FLAG_SECURE) != 0;
    r->proxy = dupstr(c->s.proxy);
    r->bypass = dupstr(c->s.bypass);
    /* Like WinHTTP, escape spaces, controls and non-ASCII in the path and leave '%' alone. */
    char *raw = utf8(object && object[0] ? object : (const WCHAR *)u"/", -1);
    buf_t p = {0};
    buf_add(&p, "", 0);
    for (unsigned char *q = (unsigned char *)raw; *q; q++) {
        if (*q <= 0x20 || *q >= 0x7F) {
            char e[4];
            static const char hex[] = "0123456789ABCDEF";
            e[0] = '%'; e[1] = hex[*q >> 4]; e[2] = hex[*q & 15];
            buf_add(&p, e, 3);
        } else {
            buf_add(&p, q, 1);
        }
    }
    free(raw);
    r->path = p.p;
    buf_add(&r->headers, "", 0);
    ok();
    return r;
}

/* Adds one "Name: value" line; with coalescing, a repeated name gets "; value" appended. */
static void add_header_line(request_t *r, const char *line, size_t n, int coalesce)
{
    const char *colon = memchr(line, ':', n);
    if (!colon || colon == line) return;
    size_t nl = colon - line;
    if (coalesce) {
        for (char *l = r->headers.p; l && *l;) {
            char *end = strchr(l, '\n');
            if (strncasecmp(l, line, nl) == 0 && l[nl] == ':') {
                const char *v = colon + 1;
                while (v < line + n && *v == ' ') v++;
                size_t at = end - r->headers.p;
                buf_t t = {0};
                buf_add(&t, r->headers.p, at);
                buf_add(&t, "; ", 2);
                buf_add(&t, v, line + n - v);
                buf_add(&t, end, r->headers.n - at);
                free(r->headers.p);
                r->headers = t;
                return;
            }
            l = end + 1;
        }
    }
    buf_add(&r->headers, line, n);
    buf_add(&r->headers, "\n", 1);
}

BOOL WinHttpAddRequestHeaders(void *h, const WCHAR *headers, DWORD len, DWORD modifiers)
{
    request_t *r = handle(h, H_REQUEST);
    if (!r) return fail(ERROR_INVALID_HANDLE);
    if (!headers) return fail(ERROR_INVALID_PARAMETER);
    char *s = utf8(headers, len == (DWORD)-1 ? -1 : (long)len);
    /* Headers are separated by CR/LF; a lone CR does not end one. */
    for (char *l = s; *l;) {
        char *crlf = strstr(l, "\r\n");
        size_t n = crlf ? (size_t)(crlf - l) : strlen(l);
        if (n) add_header_line(r, l, n, (modifiers & WINHTTP_ADDREQ_FLAG_COALESCE_WITH_SEMICOLON) != 0);
        l += crlf ? n + 2 : n;
    }
    free(s);
    return ok();
}

typedef struct { DWORD access; WCHAR *proxy; WCHAR *bypass; } proxy_info_t;

BOOL WinHttpSetOption(void *h, DWORD option, const unsigned char *buffer, DWORD len)
{
    request_t *r = handle(h, H_REQUEST);
    if (!r) return fail(ERROR_INVALID_HANDLE);
    switch (option) {
    case WINHTTP_OPTION_PROXY: {
        if (!buffer || len < sizeof(proxy_info_t)) return fail(ERROR_INSUFFICIENT_BUFFER);
        const proxy_info_t *pi = (const proxy_info_t *)buffer;
        free(r->proxy); free(r->bypass);
        r->proxy = r->bypass = NULL;
        if (pi->access == WINHTTP_ACCESS_TYPE_NAMED_PROXY) {
            r->proxy = utf8(pi->proxy, -1);
            r->bypass = utf8(pi->bypass, -1);
        }
        return ok();
    }
    case WINHTTP_OPTION_PROXY_USERNAME:
        free(r->proxy_user);
        r->proxy_user = utf8((const WCHAR *)buffer, len); /* length in characters */
        return ok();
    case WINHTTP_OPTION_PROXY_PASSWORD:
        free(r->proxy_pwd);
        r->proxy_pwd = utf8((const WCHAR *)buffer, len);
        return ok();
    case WINHTTP_OPTION_DISABLE_FEATURE:
        if (!buffer || len < 4) return fail(ERROR_INSUFFICIENT_BUFFER);
        if (*(const DWORD *)buffer & WINHTTP_DISABLE_REDIRECTS) r->no_redirects = 1;
        return ok();
    }
    return fail(ERROR_INVALID_PARAMETER);
}

BOOL WinHttpSendRequest(void *h, const WCHAR *headers, DWORD headers_len, const void *optional,
                        DWORD optional_len, DWORD total_len, uintptr_t context)
{
    request_t *r = handle(h, H_REQUEST);
    if (!r) return fail(ERROR_INVALID_HANDLE);
    if (headers && !WinHttpAddRequestHeaders(h, headers, headers_len, 0)) return 0;
    buf_add(&r->body, "", 0);
    if (optional && optional_len) buf_add(&r->body, optional, optional_len);
    return ok();
}

BOOL WinHttpWriteData(void *h, const void *data, DWORD n, DWORD *written)
{
    request_t *r = handle(h, H_REQUEST);
    if (!r) return fail(ERROR_INVALID_HANDLE);
    if (n) buf_add(&r->body, data, n);
    if (written) *written = n;
    return ok();
}

static size_t on_header(char *d, size_t size, size_t n, void *u)
{
    request_t *r = u;
    size_t len = size * n;
    if (len >= 5 && memcmp(d, "HTTP/", 5) == 0) r->resp_headers.n = 0; /* a new response (redirect, 100) */
    buf_add(&r->resp_headers, d, len);
    return len;
}

static size_t on_body(char *d, size_t size, size_t n, void *u)
{
    buf_add(&((request_t *)u)->resp_body, d, size * n);
    return size * n;
}

/* A WinHTTP proxy list ("host:port", "http=host:port;https=...") -> one curl proxy for the scheme. */
static char *pick_proxy(const char *list, int secure)
{
    char *copy = strdup(list), *save = NULL, *res = NULL, *first = NULL;
    for (char *t = strtok_r(copy, "; ", &save); t; t = strtok_r(NULL, "; ", &save)) {
        char *eq = strchr(t, '=');
        if (!eq) { if (!first) first = t; continue; }
        *eq = 0;
        if (!res && strcasecmp(t, secure ? "https" : "http") == 0) res = eq + 1;
    }
    res = res ? res : first ? first : "";
    char *out = malloc(strlen(res) + 4);
    /* a proxy named without a port is on port 80 */
    sprintf(out, strchr(res, ':') || !*res ? "%s" : "%s:80", res);
    free(copy);
    return out;
}

BOOL WinHttpReceiveResponse(void *h, uintptr_t reserved)
{
    request_t *r = handle(h, H_REQUEST);
    if (!r) return fail(ERROR_INVALID_HANDLE);
    CURL *curl = curl_easy_init();
    char url[4096];
    /* The port is always WinHttpConnect's: a server name is a host name only, never "host:port". */
    snprintf(url, sizeof url, "%s://%s:%u%s", r->secure ? "https" : "http", r->c.host, r->c.port, r->path);
    curl_easy_setopt(curl, CURLOPT_URL, url);
    curl_easy_setopt(curl, CURLOPT_NOSIGNAL, 1L);
    curl_easy_setopt(curl, CURLOPT_PATH_AS_IS, 1L);
    if (strcmp(r->verb, "GET") == 0) {
        curl_easy_setopt(curl, CURLOPT_HTTPGET, 1L);
    } else if (strcmp(r->verb, "POST") == 0) {
        curl_easy_setopt(curl, CURLOPT_POST, 1L);
        curl_easy_setopt(curl, CURLOPT_POSTFIELDSIZE_LARGE, (curl_off_t)r->body.n);
        curl_easy_setopt(curl, CURLOPT_POSTFIELDS, r->body.p ? r->body.p : "");
    } else {
        curl_easy_setopt(curl, CURLOPT_CUSTOMREQUEST, r->verb);
    }
    if (r->c.s.agent && *r->c.s.agent) curl_easy_setopt(curl, CURLOPT_USERAGENT, r->c.s.agent);
    if (r->c.s.connect_ms > 0) curl_easy_setopt(curl, CURLOPT_CONNECTTIMEOUT_MS, r->c.s.connect_ms);
    if (r->c.s.receive_ms > 0) { /* no byte received for that long */
        curl_easy_setopt(curl, CURLOPT_LOW_SPEED_LIMIT, 1L);
        curl_easy_setopt(curl, CURLOPT_LOW_SPEED_TIME, (r->c.s.receive_ms + 999) / 1000);
    }
    curl_easy_setopt(curl, CURLOPT_FOLLOWLOCATION, r->no_redirects ? 0L : 1L);
    curl_easy_setopt(curl, CURLOPT_MAXREDIRS, 10L);
    /* WinHTTP uses only the proxy it was given, never the environment's. */
    char *proxy = r->proxy && *r->proxy ? pick_proxy(r->proxy, r->secure) : strdup("");
    curl_easy_setopt(curl, CURLOPT_PROXY, proxy);
    char *noproxy = NULL;
    if (r->bypass && *r->bypass) {
        noproxy = strdup(r->bypass);
        for (char *q = noproxy; *q; q++) if (*q == ';' || *q == ' ') *q = ',';
        curl_easy_setopt(curl, CURLOPT_NOPROXY, noproxy);
    }
    if (r->proxy_user) curl_easy_setopt(curl, CURLOPT_PROXYUSERNAME, r->proxy_user);
    if (r->proxy_pwd) curl_easy_setopt(curl, CURLOPT_PROXYPASSWORD, r->proxy_pwd);
    curl_easy_setopt(curl, CURLOPT_SUPPRESS_CONNECT_HEADERS, 1L);
    struct curl_slist *list = NULL;
    list = curl_slist_append(list, "Accept:");
    list = curl_slist_append(list, "Expect:");
    for (char *l = r->headers.p; l && *l;) {
        char *end = strchr(l, '\n');
        *end = 0;
        list = curl_slist_append(list, l);
        *end = '\n';
        l = end + 1;
    }
    curl_easy_setopt(curl, CURLOPT_HTTPHEADER, list);
    curl_easy_setopt(curl, CURLOPT_HEADERFUNCTION, on_header);
    curl_easy_setopt(curl, CURLOPT_HEADERDATA, r);
    curl_easy_setopt(curl, CURLOPT_WRITEFUNCTION, on_body);
    curl_easy_setopt(curl, CURLOPT_WRITEDATA, r);
    r->resp_headers.n = r->resp_body.n = r->read_pos = 0;
    buf_add(&r->resp_body, "", 0);
    CURLcode rc = curl_easy_perform(curl);
    curl_easy_getinfo(curl, CURLINFO_RESPONSE_CODE, &r->status);
    curl_slist_free_all(list);
    curl_easy_cleanup(curl);
    free(proxy);
    free(noproxy);
    switch (rc) {
    case CURLE_OK: return ok();
    case CURLE_COULDNT_RESOLVE_HOST: case CURLE_COULDNT_RESOLVE_PROXY: return fail(ERROR_WINHTTP_NAME_NOT_RESOLVED);
    case CURLE_COULDNT_CONNECT: return fail(ERROR_WINHTTP_CANNOT_CONNECT);
    case CURLE_OPERATION_TIMEDOUT: return fail(ERROR_WINHTTP_TIMEOUT);
    case CURLE_TOO_MANY_REDIRECTS: return fail(ERROR_WINHTTP_REDIRECT_FAILED);
    case CURLE_SSL_CONNECT_ERROR: case CURLE_PEER_FAILED_VERIFICATION: case CURLE_SSL_CACERT_BADFILE:
        return fail(ERROR_WINHTTP_SECURE_FAILURE);
    default: return fail(ERROR_WINHTTP_CONNECTION_ERROR);
    }
}

BOOL WinHttpQueryHeaders(void *h, DWORD level, const WCHAR *name, void *buffer, DWORD *len, DWORD *index)
{
    request_t *r = handle(h, H_REQUEST);
    if (!r) return fail(ERROR_INVALID_HANDLE);
    char text[32];
    const char *src;
    size_t n;
    if (level == WINHTTP_QUERY_STATUS_CODE) {
        n = snprintf(text, sizeof text, "%ld", r->status);
        src = text;
    } else if (level == WINHTTP_QUERY_RAW_HEADERS_CRLF) {
        src = r->resp_headers.p ? r->resp_headers.p : "";
        n = r->resp_headers.n;
    } else {
        return fail(ERROR_INVALID_PARAMETER);
    }
    size_t units;
    WCHAR *w = utf16(src, n, &units);
    DWORD need = (DWORD)((units + 1) * sizeof(WCHAR));
    if (!buffer || *len < need) {
        *len = need;
        free(w);
        return fail(ERROR_INSUFFICIENT_BUFFER);
    }
    memcpy(buffer, w, need);
    *len = need - sizeof(WCHAR);
    free(w);
    return ok();
}

BOOL WinHttpQueryDataAvailable(void *h, DWORD *available)
{
    request_t *r = handle(h, H_REQUEST);
    if (!r) return fail(ERROR_INVALID_HANDLE);
    *available = (DWORD)(r->resp_body.n - r->read_pos);
    return ok();
}

BOOL WinHttpReadData(void *h, void *buffer, DWORD n, DWORD *read)
{
    request_t *r = handle(h, H_REQUEST);
    if (!r) return fail(ERROR_INVALID_HANDLE);
    size_t left = r->resp_body.n - r->read_pos;
    if (n > left) n = (DWORD)left;
    memcpy(buffer, r->resp_body.p + r->read_pos, n);
    r->read_pos += n;
    *read = n;
    return ok();
}

typedef struct { BOOL auto_detect; WCHAR *auto_config_url; WCHAR *proxy; WCHAR *bypass; } ie_proxy_config_t;

static WCHAR *env_w(const char *a, const char *b)
{
    const char *v = getenv(a);
    if (!v || !*v) v = getenv(b);
    if (!v || !*v) return NULL;
    /* strip a scheme and a trailing slash: WinHTTP proxy names are "host:port" */
    const char *s = strstr(v, "://");
    s = s ? s + 3 : v;
    size_t n = strlen(s);
    if (n && s[n - 1] == '/') n--;
    return utf16(s, n, NULL);
}

/* The current user's proxy settings on Linux: the http_proxy / no_proxy environment variables. */
BOOL WinHttpGetIEProxyConfigForCurrentUser(ie_proxy_config_t *cfg)
{
    if (!cfg) return fail(ERROR_INVALID_PARAMETER);
    cfg->auto_detect = 0;
    cfg->auto_config_url = NULL;
    cfg->proxy = env_w("http_proxy", "HTTP_PROXY");
    cfg->bypass = cfg->proxy ? env_w("no_proxy", "NO_PROXY") : NULL;
    if (cfg->bypass)
        for (WCHAR *q = cfg->bypass; *q; q++) if (*q == ',') *q = ';';
    return ok();
}

/* Proxy auto-config scripts cannot be run here; the IE settings above never name one. */
BOOL WinHttpGetProxyForUrl(void *h, const WCHAR *url, void *options, void *info)
{
    return fail(ERROR_WINHTTP_UNABLE_TO_DOWNLOAD_SCRIPT);
}

BOOL WinHttpCloseHandle(void *h)
{
    if (!h) return fail(ERROR_INVALID_HANDLE);
    int type = *(int *)h;
    if (type == H_SESSION) {
        session_t *s = h;
        free(s->agent); free(s->proxy); free(s->bypass);
    } else if (type == H_CONNECT) {
        connect_t *c = h;
        free(c->s.agent); free(c->s.proxy); free(c->s.bypass); free(c->host);
    } else if (type == H_REQUEST) {
        request_t *r = h;
        free(r->c.s.agent); free(r->c.host); free(r->verb); free(r->path);
        free(r->proxy); free(r->bypass); free(r->proxy_user); free(r->proxy_pwd);
        free(r->headers.p); free(r->body.p); free(r->resp_headers.p); free(r->resp_body.p);
    } else {
        return fail(ERROR_INVALID_HANDLE);
    }
    *(int *)h = 0;
    free(h);
    return ok();
}
