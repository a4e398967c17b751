/* Stand-in for the Windows user32/kernel32 functions UnInstall.exe and the settings window call (GetClassLong, SetClassLong,
   ReleaseCapture, SendMessage, WinExec), built as libwin32stub.so for Mono on Linux. */
#define _GNU_SOURCE
#include <ctype.h>
#include <pthread.h>
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

extern char **environ;

/* Class longs (GCL_STYLE and the like): Mono's windows have no Win32 window class, so the values
   are kept per window handle. */
#define MAX_LONGS 256
static struct { intptr_t hwnd; int index; int value; } longs[MAX_LONGS];
static int nlongs;
static pthread_mutex_t longs_lock = PTHREAD_MUTEX_INITIALIZER;

static int class_long(intptr_t hwnd, int index, int set, int value)
{
    int i, old = 0;
    pthread_mutex_lock(&longs_lock);
    for (i = 0; i < nlongs && (longs[i].hwnd != hwnd || longs[i].index != index); i++)
        ;
    if (i < nlongs)
        old = longs[i].value;
    if (set && (i < nlongs || nlongs < MAX_LONGS)) {
        if (i == nlongs)
            nlongs++;
        longs[i].hwnd = hwnd;
        longs[i].index = index;
        longs[i].value = value;
    }
    pthread_mutex_unlock(&longs_lock);
    return old;
}

int GetClassLong(intptr_t hwnd, int index) { return class_long(hwnd, index, 0, 0); }
int SetClassLong(intptr_t hwnd, int index, int value) { return class_long(hwnd, index, 1, value); }

/* Mono's WinForms keeps mouse capture itself; no native capture is held here. */
int ReleaseCapture(void) { return 1; }

/* No window manager takes a WM_SYSCOMMAND move here; like DefWindowProc for WM_SYSCOMMAND it answers 0. */
int SendMessage(intptr_t hwnd, int msg, int wparam, int lparam) { return 0; }

/* Growing string for the shell script built from a batch file. */
typedef struct { char *s; size_t n, cap; } buf;

static void put(buf *b, const char *s, size_t n)
{
    if (b->n + n + 1 > b->cap) {
        b->cap = (b->n + n + 1) * 2;
        b->s = realloc(b->s, b->cap);
    }
    memcpy(b->s + b->n, s, n);
    b->n += n;
    b->s[b->n] = 0;
}
static void puts_(buf *b, const char *s) { put(b, s, strlen(s)); }

/* Appends s as one single-quoted shell word; backslashes become slashes (Windows paths). */
static void put_word(buf *b, const char *s, size_t n)
{
    puts_(b, "'");
    for (size_t i = 0; i < n; i++) {
        if (s[i] == '\'') puts_(b, "'\\''");
        else put(b, s[i] == '\\' ? "/" : &s[i], 1);
    }
    puts_(b, "'");
}

/* Next batch token: a "quoted" string or a run of non-blanks. */
static const char *token(const char **p, size_t *n)
{
    const char *s = *p, *e;
    while (*s == ' ' || *s == '\t') s++;
    if (!*s) return NULL;
    if (*s == '"') { s++; e = strchr(s, '"'); if (!e) e = s + strlen(s); *p = *e ? e + 1 : e; }
    else { for (e = s; *e && *e != ' ' && *e != '\t'; e++); *p = e; }
    *n = (size_t)(e - s);
    return s;
}

/* One batch command as sh: del [/F /S /Q] "x", if exist "x" <command>, goto label; others as they are. */
static void command(buf *b, const char *line)
{
    const char *p = line, *t;
    size_t n;
    if (!(t = token(&p, &n))) return;
    if (n == 3 && !strncasecmp(t, "del", 3)) {
        /* del removes files only: every file under x with /S, else x itself or the files in it */
        int sub = 0;
        while ((t = token(&p, &n)) && t[-1] != '"' && n == 2 && t[0] == '/')
            sub |= toupper((unsigned char)t[1]) == 'S';
        if (!t) return;
        puts_(b, "find ");
        put_word(b, t, n);
        puts_(b, sub ? " ! -type d -delete 2>/dev/null\n" : " -maxdepth 1 ! -type d -delete 2>/dev/null\n");
    } else if (n == 2 && !strncasecmp(t, "if", 2) && (t = token(&p, &n)) && n == 5 && !strncasecmp(t, "exist", 5)
               && (t = token(&p, &n))) {
        puts_(b, "if [ -e ");
        put_word(b, t, n);
        puts_(b, " ]; then\n");
        command(b, p);
        puts_(b, "fi\n");
    } else if (n == 4 && !strncasecmp(t, "goto", 4) && (t = token(&p, &n))) {
        puts_(b, "l=");
        put_word(b, t[0] == ':' ? t + 1 : t, t[0] == ':' ? n - 1 : n);
        puts_(b, "; continue\n");
    } else {
        puts_(b, line);
        puts_(b, "\n");
    }
}

/* Turns a .bat file into a sh script: each label is a case branch of a loop, goto picks the branch,
   %0 is the script's own path. */
static char *batch_to_sh(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    buf b = {0}, line = {0};
    char chunk[4096];
    puts_(&b, "l=''\nwhile :; do case $l in\n'')\n");
    while (fgets(chunk, sizeof chunk, f)) {
        line.n = 0;
        put(&line, "", 0);
        for (char *c = chunk; *c && *c != '\r' && *c != '\n'; c++) {
            if (c[0] == '%' && c[1] == '0') { puts_(&line, "\""); puts_(&line, path); puts_(&line, "\""); c++; }
            else put(&line, c, 1);
        }
        const char *s = line.s;
        while (*s == ' ' || *s == '\t') s++;
        if (*s == ':') {
            puts_(&b, "l=");
            put_word(&b, s + 1, strlen(s + 1));
            puts_(&b, ";;\n");
            put_word(&b, s + 1, strlen(s + 1));
            puts_(&b, ")\n");
        } else {
            command(&b, s);
        }
    }
    fclose(f);
    free(line.s);
    puts_(&b, "break;;\nesac; done\n");
    return b.s;
}

/* Starts the command line in the background and returns at once (> 31 means started). A .bat or
   .cmd file is run as the sh script batch_to_sh makes of it; anything else goes to /bin/sh. */
unsigned int WinExec(const char *cmdline, unsigned int show)
{
    char *cmd = strdup(cmdline), *script;
    size_t len = strlen(cmd);
    for (char *c = cmd; *c; c++)
        if (*c == '\\') *c = '/';
    if (len > 4 && (!strcasecmp(cmd + len - 4, ".bat") || !strcasecmp(cmd + len - 4, ".cmd"))) {
        script = batch_to_sh(cmd);
        if (!script) { free(cmd); return 2; /* ERROR_FILE_NOT_FOUND */ }
    } else {
        script = strdup(cmd);
    }
    char *argv[] = { "sh", "-c", script, NULL };
    posix_spawnattr_t attr;
    posix_spawnattr_init(&attr);
    posix_spawnattr_setflags(&attr, POSIX_SPAWN_SETSID);
    pid_t pid;
    int rc = posix_spawn(&pid, "/bin/sh", NULL, &attr, argv, environ);
    posix_spawnattr_destroy(&attr);
    free(script);
    free(cmd);
    return rc == 0 ? 33 : 0;
}
