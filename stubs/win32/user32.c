/* Stand-in for Windows (renders nothing): user32 of the Win32 stand-in (stubs/win32).
 * Windows and classes, creation messages, window longs and procedures (32-bit tokens), parent/child,
 * geometry, visibility, enabling, focus, capture, text; the message queue (PostMessage from any thread wakes
 * WaitMessage), synthesized WM_PAINT and WM_TIMER, timers with callbacks kept by id; system metrics and
 * colours of a 1024x768, 96-DPI screen; menus, clipboard, carets, cursors, hooks and keyboard as plain tables. */
#include "standin.h"
#include <pthread.h>
#include <stdarg.h>
#include <time.h>
#include <unistd.h>
#include <sys/syscall.h>

/* ================= handle tables ================= */
#define CHUNK 4096
#define NCHUNK 4096
static void **tables[8][NCHUNK];
static uint32_t next_idx[8];
static pthread_mutex_t htab_lock = PTHREAD_MUTEX_INITIALIZER;

uint32_t h_new(int kind, void *p)
{
    pthread_mutex_lock(&htab_lock);
    uint32_t i = ++next_idx[kind];
    uint32_t c = i / CHUNK;
    if (c >= NCHUNK) { pthread_mutex_unlock(&htab_lock); return 0; }
    if (!tables[kind][c]) tables[kind][c] = calloc(CHUNK, sizeof(void *));
    tables[kind][c][i % CHUNK] = p;
    pthread_mutex_unlock(&htab_lock);
    return ((uint32_t)kind << 24) | i;
}
void *h_get(uint32_t h, int kind)
{
    if ((int)(h >> 24) != kind) return NULL;
    uint32_t i = h & 0xFFFFFF, c = i / CHUNK;
    if (c >= NCHUNK || !tables[kind][c]) return NULL;
    return tables[kind][c][i % CHUNK];
}
void h_free(uint32_t h)
{
    int kind = h >> 24; uint32_t i = h & 0xFFFFFF, c = i / CHUNK;
    if (kind < 1 || kind > 7 || c >= NCHUNK || !tables[kind][c]) return;
    tables[kind][c][i % CHUNK] = NULL;
}

/* ================= small helpers ================= */
void *lowalloc(size_t n)
{
    void *p = calloc(1, n < 16 ? 16 : n);
    if ((uintptr_t)p >= 0x80000000u) {
        static int warned;
        if (!warned++) fprintf(stderr, "win32 stand-in: heap above 2 GiB: start the program with LD_PRELOAD=liblowmem.so\n");
    }
    return p;
}
char *xstrdup(const char *s) { return strdup(s ? s : ""); }
const char *env(const char *name) { const char *v = getenv(name); return v && *v ? v : NULL; }
uint32_t tick_count(void)
{
    struct timespec ts; clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint32_t)(ts.tv_sec * 1000u + ts.tv_nsec / 1000000u);
}
int cur_tid(void) { return (int)syscall(SYS_gettid); }
static int g_main_tid;
int main_tid(void) { if (!g_main_tid) g_main_tid = cur_tid(); return g_main_tid; }
/* number of UTF-8 bytes holding the first `units` characters (UTF-16 units) of s; -1 = all */
int utf8_count(const char *s, int units)
{
    if (!s) return 0;
    int n = 0, u = 0;
    while (s[n] && (units < 0 || u < units)) {
        unsigned char c = s[n];
        int len = c < 0x80 ? 1 : c < 0xE0 ? 2 : c < 0xF0 ? 3 : 4;
        for (int k = 1; k < len && s[n + k]; k++) ;
        n += len; u += len == 4 ? 2 : 1;
    }
    return n;
}

/* ================= window procedure tokens ================= */
#define TOKEN_BASE 0x7E000000u
#define TOKEN_MAX  0x10000
static uintptr_t tokens[TOKEN_MAX];
static int ntokens;
static pthread_mutex_t tok_lock = PTHREAD_MUTEX_INITIALIZER;

uint32_t proc_token(uintptr_t p)
{
    if (!p) return 0;
    if (p >= TOKEN_BASE && p < TOKEN_BASE + TOKEN_MAX * 4) return (uint32_t)p;   /* already a token */
    pthread_mutex_lock(&tok_lock);
    for (int i = 0; i < ntokens; i++) if (tokens[i] == p) { pthread_mutex_unlock(&tok_lock); return TOKEN_BASE + i * 4; }
    if (ntokens >= TOKEN_MAX) { pthread_mutex_unlock(&tok_lock); return 0; }
    tokens[ntokens] = p;
    uint32_t t = TOKEN_BASE + ntokens++ * 4;
    pthread_mutex_unlock(&tok_lock);
    return t;
}
/* v: a token (32-bit, maybe sign-extended) or a real pointer */
uintptr_t proc_resolve(uintptr_t v)
{
    uint32_t hi = (uint32_t)(v >> 32), lo = (uint32_t)v;
    if (hi == 0 || hi == 0xFFFFFFFFu) {
        if (lo >= TOKEN_BASE && lo < TOKEN_BASE + TOKEN_MAX * 4 && (lo & 3) == 0) {
            int i = (lo - TOKEN_BASE) / 4;
            return i < ntokens ? tokens[i] : 0;
        }
        if (hi == 0 && lo >= 0x10000) return v;   /* a low pointer (32-bit machine style) */
        return 0;
    }
    return v;
}
int32_t call_proc(uintptr_t proc, uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    uintptr_t p = proc_resolve(proc);
    if (!p) return DefWindowProc(h, m, wp, lp);
    return ((WNDPROC)p)(h, m, wp, lp);
}

/* ================= classes ================= */
static WClass *classes;
static uint16_t next_atom = 0xC100;

static WClass *find_class(const char *name)
{
    if (!name) return NULL;
    if ((uintptr_t)name < 0x10000) {                 /* an atom */
        for (WClass *c = classes; c; c = c->next) if (c->atom == (uint16_t)(uintptr_t)name) return c;
        return NULL;
    }
    for (WClass *c = classes; c; c = c->next) if (!strcasecmp(c->name, name)) return c;
    uintptr_t proc; int kind;
    if (builtin_proc_for(name, &proc, &kind)) {
        WClass *c = calloc(1, sizeof *c);
        c->name = xstrdup(name); c->proc = proc; c->builtin = 1; c->kind = kind; c->style = 8; /* CS_DBLCLKS */
        c->hCursor = 0x06000001; c->atom = next_atom++;
        c->next = classes; classes = c;
        return c;
    }
    return NULL;
}

API uint16_t RegisterClass(const WNDCLASS *wc)
{
    if (!wc || !wc->lpszClassName) { errno = 87; return 0; }
    WClass *old = NULL;
    for (WClass *c = classes; c; c = c->next) if (!strcasecmp(c->name, wc->lpszClassName)) old = c;
    if (old && !old->builtin) { errno = 1410; return 0; }   /* ERROR_CLASS_ALREADY_EXISTS */
    WClass *c = calloc(1, sizeof *c);
    c->name = xstrdup(wc->lpszClassName); c->style = wc->style; c->proc = (uintptr_t)wc->lpfnWndProc;
    c->hInstance = wc->hInstance; c->hIcon = wc->hIcon; c->hCursor = wc->hCursor; c->hbrBackground = wc->hbrBackground;
    c->menuname = wc->lpszMenuName && (uintptr_t)wc->lpszMenuName >= 0x10000 ? xstrdup(wc->lpszMenuName) : NULL;
    c->atom = next_atom++;
    c->next = classes; classes = c;
    return c->atom;
}
API uint16_t RegisterClassA(const WNDCLASS *wc) { return RegisterClass(wc); }

API BOOL UnregisterClass(const char *name, int32_t inst)
{
    (void)inst;
    for (WClass **pp = &classes; *pp; pp = &(*pp)->next)
        if (!strcasecmp((*pp)->name, name) && !(*pp)->builtin) { *pp = (*pp)->next; return 1; }
    return 0;
}

API BOOL GetClassInfo(int32_t inst, const char *name, WNDCLASS *out)
{
    (void)inst;
    WClass *c = find_class(name);
    if (!c) { errno = 1411; return 0; }      /* ERROR_CLASS_DOES_NOT_EXIST */
    memset(out, 0, sizeof *out);
    out->style = c->style; out->lpfnWndProc = (void *)c->proc; out->hInstance = c->hInstance;
    out->hIcon = c->hIcon; out->hCursor = c->hCursor; out->hbrBackground = c->hbrBackground;
    out->lpszMenuName = c->menuname; out->lpszClassName = c->name;
    return c->atom;
}

/* ================= windows ================= */
Wnd *W(uint32_t h) { Wnd *w = h_get(h, K_WND); return w && !w->dead ? w : NULL; }
static uint32_t focus_wnd, capture_wnd, active_wnd;

void client_rect(Wnd *w, RECT *r)
{
    r->left = 0; r->top = 0;
    r->right = (w->rc.right - w->rc.left) - w->ins.left - w->ins.right;
    r->bottom = (w->rc.bottom - w->rc.top) - w->ins.top - w->ins.bottom;
    if (r->right < 0) r->right = 0;
    if (r->bottom < 0) r->bottom = 0;
}
/* screen position of the window's top-left corner */
static void window_screen_pos(Wnd *w, POINT *p)
{
    p->x = w->rc.left; p->y = w->rc.top;
    Wnd *par = (w->style & 0x40000000) ? W(w->parent) : NULL;   /* WS_CHILD */
    if (par) { POINT q; window_to_screen_origin(par, &q); p->x += q.x; p->y += q.y; }
}
void window_to_screen_origin(Wnd *w, POINT *o)
{
    window_screen_pos(w, o);
    o->x += w->ins.left; o->y += w->ins.top;
}

static void link_child(Wnd *par, Wnd *w, int at_bottom)
{
    w->next = w->prev = 0;
    if (!par) return;
    if (at_bottom || !par->first_child) {
        w->prev = par->last_child;
        if (par->last_child) W(par->last_child)->next = w->h; else par->first_child = w->h;
        par->last_child = w->h;
    } else {
        w->next = par->first_child; W(par->first_child)->prev = w->h; par->first_child = w->h;
    }
}
static Wnd *parent_node(Wnd *w);
static void unlink_child(Wnd *w)
{
    Wnd *par = parent_node(w);   /* top-level windows are linked under the desktop */
    Wnd *p = w->prev ? h_get(w->prev, K_WND) : NULL, *n = w->next ? h_get(w->next, K_WND) : NULL;
    if (p) p->next = w->next; else if (par && par->first_child == w->h) par->first_child = w->next;
    if (n) n->prev = w->prev; else if (par && par->last_child == w->h) par->last_child = w->prev;
    w->next = w->prev = 0;
}
/* top-level windows are kept as children of a desktop pseudo-window */
static Wnd desktop = { .h = 0x01FFFFFF, .style = 0x10000000, .rc = {0, 0, 1024, 768} };
static Wnd *parent_node(Wnd *w) { Wnd *p = (w->style & 0x40000000) ? W(w->parent) : NULL; return p ? p : &desktop; }

void wnd_set_text(Wnd *w, const char *s) { free(w->text); w->text = xstrdup(s); }

void nc_insets(uint32_t style, uint32_t ex, int menu, RECT *ins)
{
    int b = 0;
    memset(ins, 0, sizeof *ins);
    if (style & 0x00040000) b = 4;                       /* WS_THICKFRAME */
    else if ((style & 0x00C00000) == 0x00C00000 || (style & 0x00400000) || (ex & 1)) b = 3; /* caption / dlgframe */
    else if (style & 0x00800000) b = 1;                  /* WS_BORDER */
    if (ex & 0x200) b += 2;                              /* WS_EX_CLIENTEDGE */
    if (ex & 0x20000) b += 1;                            /* WS_EX_STATICEDGE */
    ins->left = ins->right = ins->top = ins->bottom = b;
    if ((style & 0x00C00000) == 0x00C00000) ins->top += (ex & 0x80) ? 15 : 19;   /* caption (tool window) */
    if (menu && !(style & 0x40000000)) ins->top += 19;
}

API BOOL AdjustWindowRectEx(RECT *r, uint32_t style, BOOL menu, uint32_t ex)
{
    RECT ins; nc_insets(style, ex, menu, &ins);
    r->left -= ins.left; r->top -= ins.top; r->right += ins.right; r->bottom += ins.bottom;
    return 1;
}

int32_t send_msg(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h);
    if (!w) return 0;
    return call_proc(w->proc, h, m, wp, lp);
}

static void recalc_client(Wnd *w)
{
    RECT *r = lowalloc(sizeof(RECT));
    *r = w->rc;
    send_msg(w->h, 0x83 /*WM_NCCALCSIZE*/, 0, P32(r));
    if (W(w->h)) {
        w->ins.left = r->left - w->rc.left; w->ins.top = r->top - w->rc.top;
        w->ins.right = w->rc.right - r->right; w->ins.bottom = w->rc.bottom - r->bottom;
        if (w->ins.left < 0 || w->ins.top < 0 || w->ins.right < 0 || w->ins.bottom < 0) memset(&w->ins, 0, sizeof w->ins);
    }
    free(r);
}

#define CW_USEDEFAULT ((int32_t)0x80000000)
static int cascade;

uint32_t create_window(uint32_t ex, const char *clsname, const char *name, uint32_t style, int x, int y, int cx, int cy,
                       uint32_t parent, uint32_t menu, int32_t inst, int32_t param)
{
    WClass *c = find_class(clsname);
    if (!c) { errno = 1407; return 0; }          /* ERROR_CANNOT_FIND_WND_CLASS */
    if ((style & 0x40000000) && !W(parent)) { errno = 1406; return 0; }  /* child without a parent */
    main_tid();
    Wnd *w = calloc(1, sizeof *w);
    w->h = h_new(K_WND, w);
    w->cls = c; w->proc = c->proc; w->style = style; w->exstyle = ex; w->tid = cur_tid();
    w->text = xstrdup(name);
    if (style & 0x40000000) { w->parent = parent; w->id = (int32_t)menu; }
    else { w->owner = parent; w->menu = h_get(menu, K_MENU) ? menu : 0; }
    if (!(style & 0x40000000)) {
        if (x == CW_USEDEFAULT) { x = 22 + 22 * (cascade % 8); y = 22 + 22 * (cascade % 8); cascade++; }
        if (cx == CW_USEDEFAULT) { cx = 640; cy = 480; }
    } else {
        if (x == CW_USEDEFAULT) x = y = 0;
        if (cx == CW_USEDEFAULT) cx = cy = 0;
    }
    w->rc.left = x; w->rc.top = y; w->rc.right = x + cx; w->rc.bottom = y + cy;
    nc_insets(style, ex, w->menu != 0, &w->ins);
    w->sb[0].nMax = w->sb[1].nMax = 100;
    link_child(parent_node(w), w, 1);
    uint32_t h = w->h;

    MINMAXINFO *mmi = lowalloc(sizeof *mmi);
    mmi->ptMaxSize.x = 1032; mmi->ptMaxSize.y = 776; mmi->ptMaxPosition.x = -4; mmi->ptMaxPosition.y = -4;
    mmi->ptMinTrackSize.x = 112; mmi->ptMinTrackSize.y = 27; mmi->ptMaxTrackSize.x = 1036; mmi->ptMaxTrackSize.y = 780;
    if (!(style & 0x40000000)) send_msg(h, 0x24 /*WM_GETMINMAXINFO*/, 0, P32(mmi));
    free(mmi);

    CREATESTRUCT *cs = lowalloc(sizeof *cs);
    char *lname = xstrdup(name), *lcls = xstrdup(c->name);
    cs->lpCreateParams = param; cs->hInstance = inst; cs->hMenu = menu; cs->hwndParent = parent;
    cs->x = x; cs->y = y; cs->cx = cx; cs->cy = cy; cs->style = (int32_t)style; cs->dwExStyle = ex;
    cs->lpszName = P32(lname); cs->lpszClass = P32(lcls);
    int ok = W(h) && send_msg(h, 0x81 /*WM_NCCREATE*/, 0, P32(cs)) != 0;
    if (ok && W(h)) recalc_client(w);
    if (ok && W(h)) ok = send_msg(h, 0x01 /*WM_CREATE*/, 0, P32(cs)) != -1;
    free(cs); free(lname); free(lcls);
    if (!ok || !W(h)) {
        extern BOOL DestroyWindow(uint32_t);
        if (W(h)) DestroyWindow(h);
        errno = 1400; return 0;
    }
    RECT cr; client_rect(w, &cr);
    send_msg(h, 0x05 /*WM_SIZE*/, 0, (cr.right & 0xFFFF) | (cr.bottom << 16));
    if (W(h)) send_msg(h, 0x03 /*WM_MOVE*/, 0, ((w->rc.left + w->ins.left) & 0xFFFF) | ((w->rc.top + w->ins.top) << 16));
    if (W(h) && (style & 0x10000000)) {           /* WS_VISIBLE */
        w->style &= ~0x10000000u;
        extern BOOL ShowWindow(uint32_t, int32_t);
        ShowWindow(h, 1);
    }
    return W(h) ? h : 0;
}

API uint32_t CreateWindowEx(uint32_t ex, const char *cls, const char *name, uint32_t style, int32_t x, int32_t y,
                            int32_t cx, int32_t cy, uint32_t parent, uint32_t menu, int32_t inst, void *param)
{
    return create_window(ex, cls, name, style, x, y, cx, cy, parent, menu, inst, P32(param));
}

static void kill_window_timers(uint32_t h);
static void purge_queue(uint32_t h);
static void activate_other_window(uint32_t h);

API BOOL DestroyWindow(uint32_t h)
{
    Wnd *w = W(h);
    if (!w) { errno = 1400; return 0; }
    if (w->destroying) return 1;
    w->destroying = 1;
    if (w->style & 0x10000000) {
        extern BOOL SetWindowPos(uint32_t, uint32_t, int, int, int, int, uint32_t);
        SetWindowPos(h, 0, 0, 0, 0, 0, 0x80 | 0x1 | 0x2 | 0x4 | 0x10);
    }
    /* owned top-level windows go first */
    for (uint32_t k = desktop.first_child; k; ) { Wnd *o = W(k); uint32_t nx = o ? o->next : 0; if (o && o->owner == h) DestroyWindow(k); k = nx; }
    if (active_wnd == h) activate_other_window(h);
    send_msg(h, 0x02 /*WM_DESTROY*/, 0, 0);
    for (uint32_t k = w->first_child; k; ) { Wnd *c = W(k); uint32_t nx = c ? c->next : 0; if (c) DestroyWindow(k); k = nx; }
    if (focus_wnd == h) focus_wnd = 0;
    if (capture_wnd == h) capture_wnd = 0;
    if (active_wnd == h) active_wnd = 0;
    send_msg(h, 0x82 /*WM_NCDESTROY*/, 0, 0);
    kill_window_timers(h);
    purge_queue(h);
    unlink_child(w);
    if (w->ctl_free) w->ctl_free(w);
    w->dead = 1;
    return 1;
}

API BOOL IsWindow(uint32_t h) { return W(h) != NULL; }
API BOOL IsWindowVisible(uint32_t h)
{
    for (Wnd *w = W(h); w; w = (w->style & 0x40000000) ? W(w->parent) : NULL)
        if (!(w->style & 0x10000000)) return 0;
    return W(h) != NULL;
}
API BOOL IsWindowEnabled(uint32_t h) { Wnd *w = W(h); return w && !(w->style & 0x08000000); }
API BOOL EnableWindow(uint32_t h, BOOL en)
{
    Wnd *w = W(h); if (!w) return 0;
    BOOL was_disabled = (w->style & 0x08000000) != 0;
    if (en && was_disabled) { w->style &= ~0x08000000u; send_msg(h, 0x0A /*WM_ENABLE*/, 1, 0); }
    else if (!en && !was_disabled) {
        w->style |= 0x08000000u;
        if (focus_wnd == h) focus_wnd = 0;
        send_msg(h, 0x0A, 0, 0);
    }
    return was_disabled;
}
API BOOL IsIconic(uint32_t h) { Wnd *w = W(h); return w && (w->style & 0x20000000); }
API BOOL IsZoomed(uint32_t h) { Wnd *w = W(h); return w && (w->style & 0x01000000); }
API BOOL IsChild(uint32_t parent, uint32_t h)
{
    for (Wnd *w = W(h); w && (w->style & 0x40000000); w = W(w->parent)) if (w->parent == parent) return 1;
    return 0;
}
API uint32_t GetParent(uint32_t h)
{
    Wnd *w = W(h); if (!w) return 0;
    return (w->style & 0x40000000) ? w->parent : w->owner;
}
API uint32_t SetParent(uint32_t h, uint32_t np)
{
    Wnd *w = W(h); if (!w) return 0;
    uint32_t old = (w->style & 0x40000000) ? w->parent : 0;
    unlink_child(w);
    if (np && W(np)) { w->parent = np; w->style = (w->style | 0x40000000) & ~0x80000000u; }
    else { w->parent = 0; w->style &= ~0x40000000u; }
    link_child(parent_node(w), w, 0);
    return old ? old : desktop.h;
}
API uint32_t GetDesktopWindow(void) { return desktop.h; }
API uint32_t GetWindow(uint32_t h, uint32_t cmd)
{
    Wnd *w = h == desktop.h ? &desktop : W(h); if (!w) return 0;
    Wnd *par = w == &desktop ? NULL : parent_node(w);
    switch (cmd) {
    case 0: return par ? par->first_child : 0;      /* GW_HWNDFIRST */
    case 1: return par ? par->last_child : 0;       /* GW_HWNDLAST */
    case 2: return w->next;                         /* GW_HWNDNEXT */
    case 3: return w->prev;                         /* GW_HWNDPREV */
    case 4: return w->owner;                        /* GW_OWNER */
    case 5: return w->first_child;                  /* GW_CHILD */
    }
    return 0;
}
API uint32_t GetTopWindow(uint32_t h) { Wnd *w = h ? W(h) : &desktop; return w ? w->first_child : 0; }
API uint32_t GetDlgItem(uint32_t h, int32_t id)
{
    Wnd *w = W(h); if (!w) return 0;
    for (uint32_t k = w->first_child; k; k = W(k)->next) if (W(k)->id == id) return k;
    return 0;
}
API uint32_t GetLastActivePopup(uint32_t h) { return h; }
API BOOL ShowOwnedPopups(uint32_t h, BOOL show) { (void)h; (void)show; return 1; }

/* ---- window longs ---- */
API int32_t GetWindowLong(uint32_t h, int32_t idx)
{
    Wnd *w = W(h); if (!w) { errno = 1400; return 0; }
    switch (idx) {
    case -4: return (int32_t)proc_token(w->proc);
    case -6: return w->cls->hInstance;
    case -8: return (int32_t)((w->style & 0x40000000) ? w->parent : w->owner);
    case -12: return w->id;
    case -16: return (int32_t)w->style;
    case -20: return (int32_t)w->exstyle;
    case -21: return (int32_t)w->userdata;
    }
    return 0;
}
API intptr_t SetWindowLong(uint32_t h, int32_t idx, uintptr_t v)
{
    Wnd *w = W(h); if (!w) { errno = 1400; return 0; }
    int32_t v32 = (int32_t)v, old = 0;
    switch (idx) {
    case -4: {
        old = (int32_t)proc_token(w->proc);
        uintptr_t p = proc_resolve(v);
        if (p) w->proc = p;
        return old;
    }
    case -8: old = (int32_t)w->owner; if (!(w->style & 0x40000000)) w->owner = (uint32_t)v32; return old;
    case -12: old = w->id; w->id = v32; return old;
    case -16: old = (int32_t)w->style; w->style = (uint32_t)v32; return old;
    case -20: old = (int32_t)w->exstyle; w->exstyle = (uint32_t)v32; return old;
    case -21: old = (int32_t)w->userdata; w->userdata = v32; return old;
    }
    return 0;
}
API uint32_t GetClassLong(uint32_t h, int32_t idx)
{
    Wnd *w = W(h); if (!w) return 0;
    switch (idx) {
    case -10: return w->cls->hbrBackground;  case -12: return w->cls->hCursor;
    case -14: return w->cls->hIcon;          case -24: return proc_token(w->cls->proc);
    case -26: return w->cls->style;          case -32: return w->cls->atom;
    }
    return 0;
}
API uint32_t SetClassLong(uint32_t h, int32_t idx, int32_t v)
{
    Wnd *w = W(h); if (!w) return 0;
    uint32_t old = GetClassLong(h, idx);
    switch (idx) {
    case -10: w->cls->hbrBackground = v; break; case -12: w->cls->hCursor = v; break;
    case -14: w->cls->hIcon = v; break; case -26: w->cls->style = v; break;
    }
    return old;
}
API int32_t GetClassName(uint32_t h, char *buf, int32_t n)
{
    Wnd *w = W(h); if (!w || n <= 0) return 0;
    snprintf(buf, n, "%s", w->cls->name);
    return (int32_t)strlen(buf);
}

/* ---- text ---- */
API BOOL SetWindowText(uint32_t h, const char *s) { return send_msg(h, 0x0C /*WM_SETTEXT*/, 0, P32(s ? s : "")) != 0 || W(h) != NULL; }
API int32_t GetWindowText(uint32_t h, char *buf, int32_t n)
{
    Wnd *w = W(h); if (!w || n <= 0) return 0;
    char *tmp = lowalloc(n + 1);
    int32_t r = send_msg(h, 0x0D /*WM_GETTEXT*/, n, P32(tmp));
    memcpy(buf, tmp, n); buf[n - 1] = 0;
    free(tmp);
    return r;
}
API int32_t GetWindowTextLength(uint32_t h) { return send_msg(h, 0x0E, 0, 0); }

/* ---- geometry ---- */
API BOOL GetWindowRect(uint32_t h, RECT *r)
{
    if (h == desktop.h) { *r = desktop.rc; return 1; }
    Wnd *w = W(h); if (!w) { errno = 1400; return 0; }
    POINT p; window_screen_pos(w, &p);
    r->left = p.x; r->top = p.y; r->right = p.x + (w->rc.right - w->rc.left); r->bottom = p.y + (w->rc.bottom - w->rc.top);
    return 1;
}
API BOOL GetClientRect(uint32_t h, RECT *r)
{
    if (h == desktop.h) { *r = desktop.rc; return 1; }
    Wnd *w = W(h); if (!w) { errno = 1400; memset(r, 0, sizeof *r); return 0; }
    client_rect(w, r); return 1;
}
API BOOL ClientToScreen(uint32_t h, POINT *p)
{
    Wnd *w = W(h); if (!w) return h == desktop.h;
    POINT o; window_to_screen_origin(w, &o); p->x += o.x; p->y += o.y; return 1;
}
API BOOL ScreenToClient(uint32_t h, POINT *p)
{
    Wnd *w = W(h); if (!w) return h == desktop.h;
    POINT o; window_to_screen_origin(w, &o); p->x -= o.x; p->y -= o.y; return 1;
}
API int32_t MapWindowPoints(uint32_t from, uint32_t to, POINT *pts, uint32_t n)
{
    POINT a = {0, 0}, b = {0, 0};
    if (W(from)) window_to_screen_origin(W(from), &a);
    if (W(to)) window_to_screen_origin(W(to), &b);
    int dx = a.x - b.x, dy = a.y - b.y;
    for (uint32_t i = 0; i < n; i++) { pts[i].x += dx; pts[i].y += dy; }
    return (dx & 0xFFFF) | (dy << 16);
}

void invalidate(Wnd *w, const RECT *r, int erase)
{
    RECT cr; client_rect(w, &cr);
    RECT u = r ? *r : cr;
    if (u.left < 0) u.left = 0; if (u.top < 0) u.top = 0;
    if (u.right > cr.right) u.right = cr.right; if (u.bottom > cr.bottom) u.bottom = cr.bottom;
    if (u.right <= u.left || u.bottom <= u.top) return;
    if (!w->invalid) w->upd = u;
    else {
        if (u.left < w->upd.left) w->upd.left = u.left; if (u.top < w->upd.top) w->upd.top = u.top;
        if (u.right > w->upd.right) w->upd.right = u.right; if (u.bottom > w->upd.bottom) w->upd.bottom = u.bottom;
    }
    w->invalid = 1; w->erase |= erase;
    extern void wake_queue(void);
    wake_queue();
}
static void invalidate_tree(Wnd *w)
{
    invalidate(w, NULL, 1);
    for (uint32_t k = w->first_child; k; k = W(k)->next) if (W(k)->style & 0x10000000) invalidate_tree(W(k));
}

API BOOL SetWindowPos(uint32_t h, uint32_t after, int32_t x, int32_t y, int32_t cx, int32_t cy, uint32_t flags)
{
    Wnd *w = W(h); if (!w) { errno = 1400; return 0; }
    WINDOWPOS *wp = lowalloc(sizeof *wp);
    wp->hwnd = h; wp->hwndInsertAfter = after; wp->x = x; wp->y = y; wp->cx = cx; wp->cy = cy; wp->flags = flags;
    if (flags & 0x1) { wp->cx = w->rc.right - w->rc.left; wp->cy = w->rc.bottom - w->rc.top; }
    if (flags & 0x2) { wp->x = w->rc.left; wp->y = w->rc.top; }
    if ((flags & 0x40) && (w->style & 0x10000000)) wp->flags |= 0; 
    if (!(flags & 0x400)) send_msg(h, 0x46 /*WM_WINDOWPOSCHANGING*/, 0, P32(wp));
    if (!W(h)) { free(wp); return 0; }
    flags = wp->flags;
    RECT old = w->rc;
    if (!(flags & 0x2)) { w->rc.left = wp->x; w->rc.top = wp->y; }
    else { wp->x = w->rc.left; wp->y = w->rc.top; }
    if (!(flags & 0x1)) { w->rc.right = w->rc.left + (wp->cx < 0 ? 0 : wp->cx); w->rc.bottom = w->rc.top + (wp->cy < 0 ? 0 : wp->cy); }
    else { w->rc.right = w->rc.left + (old.right - old.left); w->rc.bottom = w->rc.top + (old.bottom - old.top); }
    wp->cx = w->rc.right - w->rc.left; wp->cy = w->rc.bottom - w->rc.top;
    int sized = (old.right - old.left) != wp->cx || (old.bottom - old.top) != wp->cy;
    int moved = old.left != w->rc.left || old.top != w->rc.top;
    if (!sized) wp->flags |= 0x1;
    if (!moved) wp->flags |= 0x2;
    if (sized || (flags & 0x20)) recalc_client(w);
    if (!W(h)) { free(wp); return 0; }
    if (!(flags & 0x4)) {                             /* z-order */
        Wnd *par = parent_node(w);
        if (after == 0 || after == 0xFFFFFFFFu || after == 0xFFFFFFFEu) { unlink_child(w); link_child(par, w, 0); }
        else if (after == 1) { unlink_child(w); link_child(par, w, 1); }
        else if (W(after) && after != h && parent_node(W(after)) == par) {
            unlink_child(w); Wnd *a = W(after);
            w->prev = after; w->next = a->next;
            if (a->next) W(a->next)->prev = h; else par->last_child = h;
            a->next = h;
        }
    }
    int shown = 0, hidden = 0;
    if ((flags & 0x40) && !(w->style & 0x10000000)) { w->style |= 0x10000000; shown = 1; }
    if ((flags & 0x80) && (w->style & 0x10000000)) {
        w->style &= ~0x10000000u; hidden = 1;
        if (focus_wnd && (focus_wnd == h || IsChild(h, focus_wnd))) focus_wnd = 0;
    }
    send_msg(h, 0x47 /*WM_WINDOWPOSCHANGED*/, 0, P32(wp));
    free(wp);
    if (!W(h)) return 1;
    if ((shown || sized || moved) && IsWindowVisible(h)) invalidate_tree(w);
    if (hidden) { Wnd *p = parent_node(w); if (p != &desktop) invalidate(p, NULL, 1); }
    if (shown && !(w->style & 0x40000000) && !(flags & 0x10)) {
        extern uint32_t SetActiveWindow(uint32_t);
        SetActiveWindow(h);
    }
    return 1;
}
API BOOL MoveWindow(uint32_t h, int32_t x, int32_t y, int32_t cx, int32_t cy, BOOL repaint)
{ (void)repaint; return SetWindowPos(h, 0, x, y, cx, cy, 0x4 | 0x10); }

API BOOL ShowWindow(uint32_t h, int32_t cmd)
{
    Wnd *w = W(h); if (!w) return 0;
    BOOL was = (w->style & 0x10000000) != 0;
    if (cmd == 0) {
        if (!was) return 0;
        send_msg(h, 0x18 /*WM_SHOWWINDOW*/, 0, 0);
        SetWindowPos(h, 0, 0, 0, 0, 0, 0x80 | 0x1 | 0x2 | 0x4 | 0x10);
        if (h == active_wnd) activate_other_window(h);
        return was;
    }
    uint32_t fl = 0x40 | 0x4;
    if (cmd == 4 || cmd == 7 || cmd == 8) fl |= 0x10;
    if (!was) send_msg(h, 0x18, 1, 0);
    if (!W(h)) return was;
    if (cmd == 3 && !(w->style & 0x01000000)) {                       /* SW_SHOWMAXIMIZED */
        w->style = (w->style | 0x01000000) & ~0x20000000u;
        RECT ins; nc_insets(w->style, w->exstyle, w->menu != 0, &ins);
        SetWindowPos(h, 0, -ins.left, -ins.left, 1024 + 2 * ins.left, 738 + 2 * ins.left, fl);
        send_msg(h, 0x05, 2 /*SIZE_MAXIMIZED*/, 0);
    } else if (cmd == 2 || cmd == 6 || cmd == 7) {                    /* minimized */
        w->style = (w->style | 0x20000000) & ~0x01000000u;
        SetWindowPos(h, 0, 0, 0, 0, 0, fl | 0x1 | 0x2 | 0x10);
    } else if (cmd == 9 || cmd == 1) {
        w->style &= ~(0x20000000u | 0x01000000u);
        SetWindowPos(h, 0, 0, 0, 0, 0, fl | 0x1 | 0x2);
    } else SetWindowPos(h, 0, 0, 0, 0, 0, fl | 0x1 | 0x2);
    return was;
}
API BOOL GetWindowPlacement(uint32_t h, WINDOWPLACEMENT *p)
{
    Wnd *w = W(h); if (!w) return 0;
    p->length = sizeof *p; p->flags = 0;
    p->showCmd = (w->style & 0x20000000) ? 2 : (w->style & 0x01000000) ? 3 : (w->style & 0x10000000) ? 1 : 0;
    p->ptMin.x = p->ptMin.y = -1; p->ptMax.x = p->ptMax.y = -1;
    p->rcNormal = w->rc;
    return 1;
}
API BOOL SetWindowPlacement(uint32_t h, const WINDOWPLACEMENT *p)
{
    Wnd *w = W(h); if (!w) return 0;
    SetWindowPos(h, 0, p->rcNormal.left, p->rcNormal.top, p->rcNormal.right - p->rcNormal.left,
                 p->rcNormal.bottom - p->rcNormal.top, 0x4 | 0x10);
    if (p->showCmd) ShowWindow(h, p->showCmd);
    return 1;
}

static uint32_t hit(Wnd *w, POINT sp)
{
    RECT r; GetWindowRect(w->h, &r);
    if (!(w->style & 0x10000000) || sp.x < r.left || sp.x >= r.right || sp.y < r.top || sp.y >= r.bottom) return 0;
    for (uint32_t k = w->first_child; k; k = W(k)->next) { uint32_t c = hit(W(k), sp); if (c) return c; }
    return w->h;
}
API uint32_t WindowFromPoint(POINT p)
{
    for (uint32_t k = desktop.first_child; k; k = W(k) ? W(k)->next : 0) { uint32_t c = hit(W(k), p); if (c) return c; }
    return 0;
}
API uint32_t ChildWindowFromPoint(uint32_t h, POINT p)
{
    Wnd *w = W(h); if (!w) return 0;
    RECT cr; client_rect(w, &cr);
    if (p.x < 0 || p.y < 0 || p.x >= cr.right || p.y >= cr.bottom) return 0;
    POINT o; window_to_screen_origin(w, &o); POINT sp = { p.x + o.x, p.y + o.y };
    for (uint32_t k = w->first_child; k; k = W(k)->next) {
        RECT r; GetWindowRect(k, &r);
        if (sp.x >= r.left && sp.x < r.right && sp.y >= r.top && sp.y < r.bottom) return k;
    }
    return h;
}

/* ---- enumeration ---- */
typedef int32_t (*ENUMPROC)(uint32_t, int32_t);
static int enum_children(Wnd *w, ENUMPROC cb, int32_t lp)
{
    for (uint32_t k = w->first_child; k; ) {
        Wnd *c = W(k); if (!c) break; uint32_t nx = c->next;
        if (!cb(k, lp)) return 0;
        if (W(k) && !enum_children(W(k), cb, lp)) return 0;
        k = nx;
    }
    return 1;
}
API BOOL EnumChildWindows(uint32_t h, ENUMPROC cb, int32_t lp) { Wnd *w = W(h); if (w) enum_children(w, cb, lp); return 1; }
API BOOL EnumWindows(ENUMPROC cb, int32_t lp)
{
    for (uint32_t k = desktop.first_child; k; ) { Wnd *c = W(k); if (!c) break; uint32_t nx = c->next; if (!cb(k, lp)) break; k = nx; }
    return 1;
}
API BOOL EnumThreadWindows(uint32_t tid, ENUMPROC cb, int32_t lp)
{
    for (uint32_t k = desktop.first_child; k; ) {
        Wnd *c = W(k); if (!c) break; uint32_t nx = c->next;
        if ((!tid || (uint32_t)c->tid == tid) && !cb(k, lp)) break;
        k = nx;
    }
    return 1;
}
API uint32_t GetWindowThreadProcessId(uint32_t h, uint32_t *pid)
{
    Wnd *w = W(h);
    if ((uintptr_t)pid > 0xFFFF) *pid = (uint32_t)getpid();
    return w ? (uint32_t)w->tid : 0;
}
API uint32_t FindWindow(const char *cls, const char *name)
{
    for (uint32_t k = desktop.first_child; k; k = W(k) ? W(k)->next : 0) {
        Wnd *w = W(k); if (!w) break;
        if (cls && (uintptr_t)cls > 0xFFFF && strcasecmp(w->cls->name, cls)) continue;
        if (name && strcmp(w->text, name)) continue;
        return k;
    }
    return 0;
}

/* ---- focus, activation, capture ---- */
API uint32_t GetFocus(void) { return W(focus_wnd) ? focus_wnd : 0; }
API uint32_t SetFocus(uint32_t h)
{
    uint32_t old = GetFocus();
    if (h == old) return old;
    if (h && !W(h)) return 0;
    if (h) {
        Wnd *top = W(h); while (top && (top->style & 0x40000000)) top = W(top->parent);
        if (top && top->h != active_wnd) { extern uint32_t SetActiveWindow(uint32_t); SetActiveWindow(top->h); }
        if (GetFocus() == h) return old;
    }
    focus_wnd = h;
    if (old) send_msg(old, 0x08 /*WM_KILLFOCUS*/, (int32_t)h, 0);
    if (h && focus_wnd == h) send_msg(h, 0x07 /*WM_SETFOCUS*/, (int32_t)old, 0);
    return old;
}
API uint32_t GetActiveWindow(void) { return W(active_wnd) ? active_wnd : 0; }
API uint32_t GetForegroundWindow(void) { return GetActiveWindow(); }
API uint32_t SetActiveWindow(uint32_t h)
{
    uint32_t old = GetActiveWindow();
    if (h == old || (h && !W(h))) return old;
    active_wnd = h;
    if (old) { send_msg(old, 0x86 /*WM_NCACTIVATE*/, 0, 0); send_msg(old, 0x06 /*WM_ACTIVATE*/, 0, (int32_t)h); }
    if (h && active_wnd == h) {
        send_msg(h, 0x86, 1, 0);
        send_msg(h, 0x06, 1 /*WA_ACTIVE*/, (int32_t)old);
        if (active_wnd == h && !IsChild(h, GetFocus()) && GetFocus() != h) {
            uint32_t of = GetFocus(); focus_wnd = h;
            if (of) send_msg(of, 0x08, (int32_t)h, 0);
            send_msg(h, 0x07, (int32_t)of, 0);
        }
    }
    return old;
}
API BOOL SetForegroundWindow(uint32_t h) { SetActiveWindow(h); return 1; }
/* The active window h is hidden by ShowWindow(SW_HIDE) or destroyed: as Windows does, its owner becomes active if
 * it is visible and enabled, else the first visible, enabled top-level window of its thread in Z-order; else no
 * window is active. (A window hidden by SetWindowPos(SWP_HIDEWINDOW | SWP_NOACTIVATE), as the VCL hides its
 * forms, stays active: the VCL hands the activation on itself.) */
static int can_activate(Wnd *w) { return w && (w->style & (0x10000000 | 0x08000000 | 0x40000000)) == 0x10000000; }
static void activate_other_window(uint32_t h)
{
    Wnd *w = W(h), *to = W(w->owner);
    if (!can_activate(to)) to = NULL;
    for (uint32_t k = desktop.first_child; k && !to; k = W(k) ? W(k)->next : 0)
        if (k != h && W(k)->tid == w->tid && can_activate(W(k))) to = W(k);
    SetActiveWindow(to ? to->h : 0);
}
API uint32_t GetCapture(void) { return W(capture_wnd) ? capture_wnd : 0; }
API uint32_t SetCapture(uint32_t h) { uint32_t o = GetCapture(); capture_wnd = h; return o; }
API BOOL ReleaseCapture(void)
{
    uint32_t o = GetCapture(); capture_wnd = 0;
    if (o) send_msg(o, 0x215 /*WM_CAPTURECHANGED*/, 0, 0);
    return 1;
}

/* ================= message queue ================= */
typedef struct QMsg { MSG m; struct QMsg *next; } QMsg;
static QMsg *qhead, *qtail;
static pthread_mutex_t qlock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t qcond = PTHREAD_COND_INITIALIZER;
static int quit_posted, quit_code, wake_flag;
static POINT cursor_pos = { 1000, 760 };
static uint32_t last_msg_time, last_msg_pos;

void wake_queue(void) { pthread_mutex_lock(&qlock); wake_flag = 1; pthread_cond_broadcast(&qcond); pthread_mutex_unlock(&qlock); }

static void enqueue(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    QMsg *q = calloc(1, sizeof *q);
    q->m.hwnd = h; q->m.message = m; q->m.wParam = wp; q->m.lParam = lp; q->m.time = tick_count(); q->m.pt = cursor_pos;
    pthread_mutex_lock(&qlock);
    if (qtail) qtail->next = q; else qhead = q;
    qtail = q; wake_flag = 1;
    pthread_cond_broadcast(&qcond);
    pthread_mutex_unlock(&qlock);
}
static void purge_queue(uint32_t h)
{
    pthread_mutex_lock(&qlock);
    QMsg **pp = &qhead; qtail = NULL;
    while (*pp) { if ((*pp)->m.hwnd == h) { QMsg *d = *pp; *pp = d->next; free(d); } else { qtail = *pp; pp = &(*pp)->next; } }
    pthread_mutex_unlock(&qlock);
}

API BOOL PostMessage(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    if (h && h != 0xFFFF && !W(h)) { errno = 1400; return 0; }
    enqueue(h == 0xFFFF ? 0 : h, m, wp, lp);
    return 1;
}
API BOOL PostThreadMessage(uint32_t tid, uint32_t m, int32_t wp, int32_t lp) { (void)tid; enqueue(0, m, wp, lp); return 1; }
API void PostQuitMessage(int32_t code)
{
    pthread_mutex_lock(&qlock); quit_posted = 1; quit_code = code; wake_flag = 1; pthread_cond_broadcast(&qcond); pthread_mutex_unlock(&qlock);
}

/* LVM_SORTITEMS carries a function pointer in lParam: keep it whole through the 32-bit window procedures */
API int32_t SendMessage(uint32_t h, uint32_t m, int32_t wp, intptr_t lp)
{
    int32_t lp32 = (int32_t)lp;
    uint32_t hi = (uint32_t)((uintptr_t)lp >> 32);
    if ((m == 0x1030 || m == 0x1051) && hi != 0 && hi != 0xFFFFFFFFu) lp32 = (int32_t)proc_token((uintptr_t)lp);
    if (h == 0xFFFF) { for (uint32_t k = desktop.first_child; k; k = W(k) ? W(k)->next : 0) send_msg(k, m, wp, lp32); return 0; }
    if (!W(h)) { errno = 1400; return 0; }
    return send_msg(h, m, wp, lp32);
}

/* ---- timers ---- */
typedef struct Timer { uint32_t hwnd, id; uint32_t interval; uint64_t due; uintptr_t cb; int pending; struct Timer *next; } Timer;
static Timer *timers;
static uint32_t next_timer_id = 0x7F00;
static uint64_t now_ms(void) { struct timespec ts; clock_gettime(CLOCK_MONOTONIC, &ts); return (uint64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000; }

API uint32_t SetTimer(uint32_t h, uint32_t id, uint32_t ms, void *cb)
{
    if (h && !W(h)) { errno = 1400; return 0; }
    if (ms < 10) ms = 10;
    pthread_mutex_lock(&qlock);
    Timer *t = NULL;
    if (h) for (t = timers; t; t = t->next) if (t->hwnd == h && t->id == id) break;
    if (!h) { for (t = timers; t; t = t->next) if (!t->hwnd && t->id == id) break; }
    if (!t) { t = calloc(1, sizeof *t); t->next = timers; timers = t; t->hwnd = h; t->id = h ? id : (id ? id : next_timer_id++); }
    t->interval = ms; t->due = now_ms() + ms; t->cb = (uintptr_t)cb; t->pending = 0;
    uint32_t r = t->id ? t->id : 1;
    pthread_cond_broadcast(&qcond);
    pthread_mutex_unlock(&qlock);
    return r;
}
API BOOL KillTimer(uint32_t h, uint32_t id)
{
    pthread_mutex_lock(&qlock);
    for (Timer **pp = &timers; *pp; pp = &(*pp)->next)
        if ((*pp)->hwnd == h && (*pp)->id == id) { Timer *d = *pp; *pp = d->next; free(d); pthread_mutex_unlock(&qlock); return 1; }
    pthread_mutex_unlock(&qlock);
    return 0;
}
static void kill_window_timers(uint32_t h)
{
    pthread_mutex_lock(&qlock);
    for (Timer **pp = &timers; *pp; ) if ((*pp)->hwnd == h) { Timer *d = *pp; *pp = d->next; free(d); } else pp = &(*pp)->next;
    pthread_mutex_unlock(&qlock);
}

static int in_range(uint32_t m, uint32_t lo, uint32_t hi) { return (!lo && !hi) || (m >= lo && m <= hi); }
static int hwnd_match(uint32_t filter, uint32_t h) { return !filter || filter == h || IsChild(filter, h); }

static Wnd *find_invalid(Wnd *w)
{
    if (!(w->style & 0x10000000)) return NULL;
    if (w->invalid) return w;
    for (uint32_t k = w->first_child; k; k = W(k) ? W(k)->next : 0) { Wnd *r = find_invalid(W(k)); if (r) return r; }
    return NULL;
}
static Wnd *any_invalid(uint32_t filter)
{
    if (filter) { Wnd *w = W(filter); return w && IsWindowVisible(filter) ? find_invalid(w) : NULL; }
    for (uint32_t k = desktop.first_child; k; k = W(k) ? W(k)->next : 0) { Wnd *r = find_invalid(W(k)); if (r) return r; }
    return NULL;
}

/* The VCL's own dialogs are forms, not MessageBox: its message dialog (class ClipboardCopyForm.* here, TMessageForm.*
 * in Delphi) and InputQuery's form (TForm.* with an EDIT). Once such a dialog is shown, painted and the queue is
 * empty, the stand-in answers it as a user would, by clicking a button: the one named by WIN32_STANDIN_MSGBOX_ANSWER
 * (IDYES, IDOK, ...), else as MessageBox's default (Cancel, No, OK); an input dialog gets WIN32_STANDIN_INPUT typed
 * into its edit and OK clicked (Cancel when the setting is empty). WIN32_STANDIN_MSGBOX_LOG gets a DIALOG line:
 * caption, the text drawn on it, the button clicked. */
void wnd_note_drawn(uint32_t h, const char *s, int bytes)
{
    Wnd *w = W(h);
    while (w && (w->style & 0x40000000) && W(w->parent)) w = W(w->parent);
    if (!w) return;
    size_t len = strlen(w->drawn);
    if (len + bytes + 2 < sizeof w->drawn) { if (len) w->drawn[len++] = ' '; memcpy(w->drawn + len, s, bytes); w->drawn[len + bytes] = 0; }
}
static Wnd *child_button(Wnd *w, const char *caption)
{
    for (uint32_t k = w->first_child; k; k = W(k) ? W(k)->next : 0) {
        Wnd *c = W(k); char t[64]; int n = 0;
        if (!c || c->ctl_kind != 1 /*C_BUTTON*/ || !c->text) continue;
        for (const char *p = c->text; *p && n < 63; p++) if (*p != '&') t[n++] = *p;
        t[n] = 0;
        if (!strcasecmp(t, caption)) return c;
    }
    return NULL;
}
static int answer_dialog(void)
{
    static const char *names[] = { "", "OK", "Cancel", "Abort", "Retry", "Ignore", "Yes", "No" };
    for (uint32_t k = desktop.first_child; k; k = W(k) ? W(k)->next : 0) {
        Wnd *w = W(k), *edit = NULL, *b = NULL;
        if (!w || w->dead || w->invalid || !IsWindowVisible(k) || !IsWindowEnabled(k)) continue;
        for (uint32_t c = w->first_child; c; c = W(c) ? W(c)->next : 0) if (W(c) && W(c)->ctl_kind == 2 /*C_EDIT*/) edit = W(c);
        const char *cls = w->cls->name;
        if (!strncmp(cls, "TForm.", 6) && edit) {
            const char *in = env("WIN32_STANDIN_INPUT");
            if (in) wnd_set_text(edit, in);
            b = child_button(w, in ? "OK" : "Cancel");
        } else if (!strncmp(cls, "ClipboardCopyForm.", 18) || !strncmp(cls, "TMessageForm.", 13)) {
            const char *a = env("WIN32_STANDIN_MSGBOX_ANSWER");
            for (int i = 1; i < 8 && a && !b; i++)
                if (!strcasecmp(a, names[i]) || (!strncasecmp(a, "ID", 2) && !strcasecmp(a + 2, names[i])) || atoi(a) == i) b = child_button(w, names[i]);
            if (!b) b = child_button(w, "Cancel"); if (!b) b = child_button(w, "No"); if (!b) b = child_button(w, "OK");
        } else continue;
        if (!b) continue;
        const char *log = env("WIN32_STANDIN_MSGBOX_LOG");
        if (log) { FILE *f = fopen(log, "a"); if (f) { fprintf(f, "DIALOG\t%s\t%s\t%s\n", w->text ? w->text : "", w->drawn, b->text); fclose(f); } }
        w->drawn[0] = 0;
        PostMessage(b->h, 0xF5 /*BM_CLICK*/, 0, 0);
        return 1;
    }
    return 0;
}

API BOOL PeekMessage(MSG *out, uint32_t hf, uint32_t lo, uint32_t hi, uint32_t rm)
{
    int remove = rm & 1;
    pthread_mutex_lock(&qlock);
    wake_flag = 0;
    for (QMsg **pp = &qhead, *prev = NULL; *pp; prev = *pp, pp = &(*pp)->next) {
        QMsg *q = *pp;
        if (!hwnd_match(hf, q->m.hwnd) || !in_range(q->m.message, lo, hi)) continue;
        *out = q->m;
        if (remove) { *pp = q->next; if (qtail == q) qtail = prev; free(q); }
        pthread_mutex_unlock(&qlock);
        last_msg_time = out->time; last_msg_pos = (out->pt.x & 0xFFFF) | (out->pt.y << 16);
        return 1;
    }
    if (quit_posted && in_range(0x12, lo, hi)) {
        memset(out, 0, sizeof *out); out->message = 0x12; out->wParam = quit_code; out->time = tick_count();
        if (remove) quit_posted = 0;
        pthread_mutex_unlock(&qlock);
        return 1;
    }
    pthread_mutex_unlock(&qlock);
    if (in_range(0x0F, lo, hi)) {
        Wnd *w = any_invalid(hf);
        if (w) {
            memset(out, 0, sizeof *out); out->hwnd = w->h; out->message = 0x0F; out->time = tick_count(); out->pt = cursor_pos;
            return 1;
        }
    }
    if (in_range(0x113, lo, hi)) {
        pthread_mutex_lock(&qlock);
        uint64_t now = now_ms();
        for (Timer *t = timers; t; t = t->next) {
            if (t->due > now || !hwnd_match(hf, t->hwnd)) continue;
            memset(out, 0, sizeof *out); out->hwnd = t->hwnd; out->message = 0x113; out->wParam = (int32_t)t->id;
            out->lParam = t->cb ? (int32_t)proc_token(t->cb) : 0; out->time = (uint32_t)now; out->pt = cursor_pos;
            if (remove) t->due = now + t->interval;
            pthread_mutex_unlock(&qlock);
            return 1;
        }
        pthread_mutex_unlock(&qlock);
    }
    if (!hf && !lo && !hi && (rm & 1) && answer_dialog()) return PeekMessage(out, hf, lo, hi, rm);
    return 0;
}

API BOOL WaitMessage(void)
{
    pthread_mutex_lock(&qlock);
    int idle = !qhead && !quit_posted;
    pthread_mutex_unlock(&qlock);
    uint32_t a = GetActiveWindow();   /* the program waits for input: the next menu item a user chooses, if any */
    if (idle && a && IsWindowVisible(a) && IsWindowEnabled(a) && choose_menu(a)) return 1;
    pthread_mutex_lock(&qlock);
    for (;;) {
        if (qhead || quit_posted || wake_flag) break;
        pthread_mutex_unlock(&qlock);
        int inv = any_invalid(0) != NULL;
        pthread_mutex_lock(&qlock);
        if (inv) break;
        uint64_t now = now_ms(), due = UINT64_MAX;
        for (Timer *t = timers; t; t = t->next) if (t->due < due) due = t->due;
        if (due <= now) break;
        struct timespec ts; clock_gettime(CLOCK_REALTIME, &ts);
        uint64_t wait = due == UINT64_MAX ? 1000 : due - now;
        if (wait > 1000) wait = 1000;
        ts.tv_sec += wait / 1000; ts.tv_nsec += (wait % 1000) * 1000000;
        if (ts.tv_nsec >= 1000000000) { ts.tv_sec++; ts.tv_nsec -= 1000000000; }
        pthread_cond_timedwait(&qcond, &qlock, &ts);
    }
    wake_flag = 0;
    pthread_mutex_unlock(&qlock);
    return 1;
}
API BOOL GetMessage(MSG *m, uint32_t h, uint32_t lo, uint32_t hi)
{
    while (!PeekMessage(m, h, lo, hi, 1)) WaitMessage();
    return m->message != 0x12;
}
API uint32_t GetQueueStatus(uint32_t flags) { (void)flags; return qhead ? 0x00080008 : 0; }

static int8_t key_down[256];
API BOOL TranslateMessage(const MSG *m)
{
    if (m->message != 0x100 && m->message != 0x104) return 0;
    int vk = m->wParam & 0xFF, ch = 0;
    int shift = key_down[0x10] & 0x80;
    if (vk >= '0' && vk <= '9') ch = vk;
    else if (vk >= 'A' && vk <= 'Z') ch = shift ? vk : vk + 32;
    else if (vk >= 0x60 && vk <= 0x69) ch = '0' + vk - 0x60;  /* numpad */
    else if (vk == 8 || vk == 9 || vk == 13 || vk == 27 || vk == 32) ch = vk;
    else if (vk == 0xBD) ch = '-'; else if (vk == 0xBE) ch = '.'; else if (vk == 0xBC) ch = ',';
    if (!ch) return 0;
    enqueue(m->hwnd, m->message == 0x100 ? 0x102 : 0x106, ch, m->lParam);
    return 1;
}
API int32_t DispatchMessage(const MSG *m)
{
    if (m->message == 0x113 && m->lParam) {          /* a timer with a callback */
        uintptr_t cb = proc_resolve((uintptr_t)(uint32_t)m->lParam);
        if (cb) { ((void (*)(uint32_t, uint32_t, uint32_t, uint32_t))cb)(m->hwnd, 0x113, (uint32_t)m->wParam, tick_count()); return 0; }
    }
    if (!W(m->hwnd)) return 0;
    int32_t r = send_msg(m->hwnd, m->message, m->wParam, m->lParam);
    if (m->message == 0x0F && W(m->hwnd)) W(m->hwnd)->invalid = 0;  /* never loop on an unpainted window */
    return r;
}
API BOOL IsDialogMessage(uint32_t h, MSG *m) { (void)h; (void)m; return 0; }
API BOOL TranslateMDISysAccel(uint32_t h, MSG *m) { (void)h; (void)m; return 0; }
API uint32_t GetMessagePos(void) { return last_msg_pos; }
API int32_t GetMessageTime(void) { return (int32_t)last_msg_time; }
API uint32_t RegisterWindowMessage(const char *s)
{
    static char *names[1024]; static int n;
    for (int i = 0; i < n; i++) if (!strcasecmp(names[i], s)) return 0xC000 + i;
    if (n >= 1024) return 0;
    names[n] = xstrdup(s);
    return 0xC000 + n++;
}
API BOOL InSendMessage(void) { return 0; }

/* ---- painting ---- */
API BOOL InvalidateRect(uint32_t h, const RECT *r, BOOL erase)
{
    if (!h) { for (uint32_t k = desktop.first_child; k; k = W(k) ? W(k)->next : 0) invalidate_tree(W(k)); return 1; }
    Wnd *w = W(h); if (!w) return 0;
    invalidate(w, r, erase); return 1;
}
API BOOL ValidateRect(uint32_t h, const RECT *r) { (void)r; Wnd *w = W(h); if (w) w->invalid = 0; return 1; }
API BOOL RedrawWindow(uint32_t h, const RECT *r, uint32_t rgn, uint32_t flags)
{
    (void)rgn;
    Wnd *w = h ? W(h) : NULL; if (!w) return 0;
    if (flags & 0x1) { if (flags & 0x80) invalidate_tree(w); else invalidate(w, r, (flags & 0x4) != 0); }  /* RDW_INVALIDATE, RDW_ALLCHILDREN */
    if (flags & 0x8) w->invalid = 0;                    /* RDW_VALIDATE */
    if ((flags & 0x100) && w->invalid && IsWindowVisible(h)) { w->invalid = 0; send_msg(h, 0x0F, 0, 0); }  /* RDW_UPDATENOW */
    return 1;
}
API BOOL UpdateWindow(uint32_t h)
{
    Wnd *w = W(h); if (!w) return 0;
    if (w->invalid && IsWindowVisible(h)) { send_msg(h, 0x0F, 0, 0); if (W(h)) W(h)->invalid = 0; }
    return 1;
}
API BOOL GetUpdateRect(uint32_t h, RECT *r, BOOL erase)
{
    (void)erase; Wnd *w = W(h); if (!w || !w->invalid) { if (r) memset(r, 0, sizeof *r); return 0; }
    if (r) *r = w->upd; return 1;
}
API uint32_t BeginPaint(uint32_t h, PAINTSTRUCT *ps)
{
    Wnd *w = W(h); memset(ps, 0, sizeof *ps);
    if (!w) return 0;
    RECT cr; client_rect(w, &cr);
    ps->rcPaint = w->invalid ? w->upd : cr;
    ps->fErase = 0;
    int erase = w->erase;
    w->invalid = 0; w->erase = 0;
    ps->hdc = dc_for_window(w, 1);
    if (erase) ps->fErase = send_msg(h, 0x14 /*WM_ERASEBKGND*/, (int32_t)ps->hdc, 0) == 0;
    return ps->hdc;
}
API BOOL EndPaint(uint32_t h, const PAINTSTRUCT *ps) { (void)h; dc_release(ps->hdc); return 1; }
API BOOL ScrollWindow(uint32_t h, int32_t dx, int32_t dy, const RECT *r, const RECT *clip)
{ (void)dx; (void)dy; (void)r; (void)clip; Wnd *w = W(h); if (w) invalidate(w, NULL, 1); return 1; }
API int32_t ScrollWindowEx(uint32_t h, int32_t dx, int32_t dy, const RECT *r, const RECT *clip, uint32_t rgn, RECT *upd, uint32_t fl)
{
    (void)rgn; (void)fl; (void)r; (void)clip;
    Wnd *w = W(h); if (!w) return 0;
    for (uint32_t k = w->first_child; k && (fl & 1); k = W(k)->next) { Wnd *c = W(k); c->rc.left += dx; c->rc.right += dx; c->rc.top += dy; c->rc.bottom += dy; }
    invalidate(w, NULL, 1);
    if ((uintptr_t)upd > 0xFFFF) client_rect(w, upd);
    return 2;
}

/* ---- scroll bars (SB_HORZ 0, SB_VERT 1; SB_CTL 2 uses the control's own) ---- */
static SCROLLINFO *sbinfo(uint32_t h, int bar) { Wnd *w = W(h); if (!w) return NULL; return &w->sb[bar == 1 || (bar == 2 && (w->style & 1)) ? 1 : 0]; }
API int32_t SetScrollInfo(uint32_t h, int32_t bar, const SCROLLINFO *si, BOOL redraw)
{
    (void)redraw; SCROLLINFO *s = sbinfo(h, bar); if (!s) return 0;
    if (si->fMask & 1) { s->nMin = si->nMin; s->nMax = si->nMax; }
    if (si->fMask & 2) s->nPage = si->nPage;
    if (si->fMask & 4) s->nPos = si->nPos;
    int maxpos = s->nMax - (s->nPage ? (int)s->nPage - 1 : 0);
    if (s->nPos > maxpos) s->nPos = maxpos; if (s->nPos < s->nMin) s->nPos = s->nMin;
    return s->nPos;
}
API BOOL GetScrollInfo(uint32_t h, int32_t bar, SCROLLINFO *si)
{
    SCROLLINFO *s = sbinfo(h, bar); if (!s) return 0;
    if (si->fMask & 1) { si->nMin = s->nMin; si->nMax = s->nMax; }
    if (si->fMask & 2) si->nPage = s->nPage;
    if (si->fMask & 4) si->nPos = s->nPos;
    if (si->fMask & 0x10) si->nTrackPos = s->nPos;
    return 1;
}
API int32_t GetScrollPos(uint32_t h, int32_t bar) { SCROLLINFO *s = sbinfo(h, bar); return s ? s->nPos : 0; }
API int32_t SetScrollPos(uint32_t h, int32_t bar, int32_t pos, BOOL redraw)
{ (void)redraw; SCROLLINFO *s = sbinfo(h, bar); if (!s) return 0; int o = s->nPos; s->nPos = pos; return o; }
API BOOL GetScrollRange(uint32_t h, int32_t bar, int32_t *mn, int32_t *mx)
{ SCROLLINFO *s = sbinfo(h, bar); if (!s) return 0; *mn = s->nMin; *mx = s->nMax; return 1; }
API BOOL SetScrollRange(uint32_t h, int32_t bar, int32_t mn, int32_t mx, BOOL redraw)
{ (void)redraw; SCROLLINFO *s = sbinfo(h, bar); if (!s) return 0; s->nMin = mn; s->nMax = mx; return 1; }
API BOOL ShowScrollBar(uint32_t h, int32_t bar, BOOL show) { (void)h; (void)bar; (void)show; return 1; }
API BOOL EnableScrollBar(uint32_t h, uint32_t bar, uint32_t arrows) { (void)h; (void)bar; (void)arrows; return 1; }

/* ================= metrics and colours ================= */
API int32_t GetSystemMetrics(int32_t i)
{
    switch (i) {
    case 0: case 16: case 78: return 1024;  case 1: case 79: return 768;  case 17: return 768 - 30 - 19;
    case 2: case 3: case 9: case 10: case 20: case 21: return 16;
    case 4: return 19;  case 5: case 6: return 1;  case 7: case 8: return 3;
    case 11: case 12: case 13: case 14: return 32;  case 15: return 19;
    case 19: return 1;  case 28: case 34: return 112;  case 29: case 35: return 27;
    case 30: case 31: case 54: case 55: return 18;  case 32: case 33: return 4;
    case 36: case 37: case 68: case 69: return 4;  case 38: case 39: return 75;
    case 43: return 3;  case 45: case 46: return 2;  case 47: case 57: return 160;  case 48: case 58: return 24;
    case 49: case 50: return 16;  case 51: return 15;  case 52: return 12;  case 53: return 15;  case 56: return 8;
    case 59: return 1036;  case 60: return 780;  case 61: return 1032;  case 62: return 744;  case 63: return 3;
    case 71: case 72: return 13;  case 75: return 1;  case 76: case 77: return 0;  case 80: case 81: return 1;
    case 83: return 1;  /* SM_MOUSEHORIZONTALWHEELPRESENT */
    }
    return 0;
}
static const uint32_t syscolors[31] = {
    0xC8C8C8, 0xA56E3A, 0xD1B499, 0xDBCDBF, 0xF0F0F0, 0xFFFFFF, 0x646464, 0x000000, 0x000000, 0x000000,
    0xB4B4B4, 0xFCF7F4, 0xABABAB, 0xFF9933, 0xFFFFFF, 0xF0F0F0, 0xA0A0A0, 0x6D6D6D, 0x000000, 0x544E43,
    0xFFFFFF, 0x696969, 0xE3E3E3, 0x000000, 0xE1FFFF, 0xB5B5B5, 0xCC6600, 0xEAD1B9, 0xF2E4D7, 0xFF9933, 0xF0F0F0 };
uint32_t sys_color(int i) { return i >= 0 && i < 31 ? syscolors[i] : 0; }
API uint32_t GetSysColor(int32_t i) { return sys_color(i); }
API uint32_t GetSysColorBrush(int32_t i) { return sys_color_brush(i); }
API BOOL SetSysColors(int32_t n, const int32_t *e, const uint32_t *v) { (void)n; (void)e; (void)v; return 1; }

static void default_logfont(LOGFONT *lf, int height, int weight, const char *face)
{
    memset(lf, 0, sizeof *lf); lf->lfHeight = height; lf->lfWeight = weight; lf->lfCharSet = 1;
    snprintf(lf->lfFaceName, 32, "%s", face);
}
API BOOL SystemParametersInfo(uint32_t action, uint32_t param, void *pv, uint32_t ini)
{
    (void)ini;
    switch (action) {
    case 31: if (pv) default_logfont(pv, -11, 400, "Tahoma"); return 1;     /* SPI_GETICONTITLELOGFONT */
    case 41: {                                                               /* SPI_GETNONCLIENTMETRICS */
        if (!pv) return 0;
        uint8_t *p = pv; uint32_t sz = *(uint32_t *)p; if (sz < 340) sz = param >= 340 ? param : 340;
        memset(p + 4, 0, sz - 4);
        int32_t *ip = (int32_t *)(p + 4);
        ip[0] = 1; ip[1] = 16; ip[2] = 16; ip[3] = 18; ip[4] = 18;           /* border, scroll w/h, caption w/h */
        default_logfont((LOGFONT *)(p + 24), -11, 700, "Tahoma");
        ip = (int32_t *)(p + 84); ip[0] = 12; ip[1] = 15;
        default_logfont((LOGFONT *)(p + 92), -11, 700, "Tahoma");
        ip = (int32_t *)(p + 152); ip[0] = 18; ip[1] = 19;
        default_logfont((LOGFONT *)(p + 160), -11, 400, "Tahoma");
        default_logfont((LOGFONT *)(p + 220), -11, 400, "Tahoma");
        default_logfont((LOGFONT *)(p + 280), -11, 400, "Tahoma");
        return 1;
    }
    case 48: if (pv) { RECT *r = pv; r->left = 0; r->top = 0; r->right = 1024; r->bottom = 738; } return 1;  /* SPI_GETWORKAREA */
    case 72: if (pv) { ((int32_t *)pv)[1] = 0; } return 1;                  /* SPI_GETANIMATION */
    case 104: if (pv) *(int32_t *)pv = 3; return 1;                          /* SPI_GETWHEELSCROLLLINES */
    case 14: case 22: case 24: case 28: case 30: case 38: case 90: case 92: case 95: case 97:
        if (pv) *(int32_t *)pv = 0; return 1;
    }
    if (action >= 0x1000 && action < 0x2000 && !(action & 1)) { if (pv) *(int32_t *)pv = 0; return 1; }  /* SPI_GET* booleans: off */
    if (action >= 0x2000 && action < 0x3000 && !(action & 1)) { if (pv) *(int32_t *)pv = 0; return 1; }
    return (action & 1) ? 1 : 0;
}
API uint32_t GetDoubleClickTime(void) { return 500; }

/* ---- monitors (MultiMon) ---- */
typedef struct { uint32_t cbSize; RECT rcMonitor, rcWork; uint32_t dwFlags; char szDevice[32]; } MONITORINFOEX;
API int32_t MonitorFromWindow(uint32_t h, uint32_t f) { (void)h; (void)f; return 0x06010001; }
API int32_t MonitorFromPoint(POINT p, uint32_t f) { (void)p; (void)f; return 0x06010001; }
API int32_t MonitorFromRect(const RECT *r, uint32_t f) { (void)r; (void)f; return 0x06010001; }
API BOOL GetMonitorInfo(int32_t hm, MONITORINFOEX *mi)
{
    (void)hm;
    mi->rcMonitor = (RECT){0, 0, 1024, 768}; mi->rcWork = (RECT){0, 0, 1024, 738}; mi->dwFlags = 1;
    if (mi->cbSize >= sizeof *mi) snprintf(mi->szDevice, 32, "\\\\.\\DISPLAY1");
    return 1;
}
API BOOL EnumDisplayMonitors(uint32_t hdc, const RECT *clip, int32_t (*cb)(int32_t, uint32_t, RECT *, int32_t), int32_t data)
{
    (void)clip;
    RECT *r = lowalloc(sizeof *r); *r = (RECT){0, 0, 1024, 768};
    if (cb) cb(0x06010001, hdc, r, data);
    free(r);
    return 1;
}

/* ================= input state ================= */
API BOOL GetCursorPos(POINT *p) { *p = cursor_pos; return 1; }
API BOOL SetCursorPos(int32_t x, int32_t y) { cursor_pos.x = x; cursor_pos.y = y; return 1; }
static uint32_t cur_cursor;
API uint32_t SetCursor(uint32_t c) { uint32_t o = cur_cursor; cur_cursor = c; return o; }
API uint32_t GetCursor(void) { return cur_cursor; }
API int32_t ShowCursor(BOOL s) { return s ? 0 : -1; }
API uint32_t LoadCursor(int32_t inst, uintptr_t id) { (void)inst; return 0x06000000 | ((uint32_t)id & 0xFFFF) | 0x10000; }
/* Icons: the VCL hands every HICON to System.Drawing.Icon.FromHandle, and Mono's libgdiplus takes an HICON for
 * a pointer to one of its bitmaps. So an icon here is a blank 32x32 libgdiplus bitmap; libgdiplus allocates it
 * with malloc, which the preloaded allocator keeps below 2 GiB, so it fits the VCL's 32-bit handles. */
#include <dlfcn.h>
uint32_t make_icon(int cx, int cy)
{
    static void *lib; static int (*create)(int, int, int, int, void *, void **); static int started;
    if (!lib) {
        lib = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
        if (!lib) lib = dlopen("libgdiplus.so", RTLD_NOW | RTLD_GLOBAL);
        if (lib) create = (int (*)(int, int, int, int, void *, void **))dlsym(lib, "GdipCreateBitmapFromScan0");
    }
    if (lib && !started) {
        struct { uint32_t version; void *cb; int32_t a, b; } in = { 1, NULL, 0, 0 };
        uintptr_t token;
        int (*startup)(uintptr_t *, void *, void *) = (int (*)(uintptr_t *, void *, void *))dlsym(lib, "GdiplusStartup");
        if (startup) startup(&token, &in, NULL);
        started = 1;
    }
    void *bmp = NULL;
    if (create && create(cx > 0 ? cx : 32, cy > 0 ? cy : 32, 0, 0x26200A /*PixelFormat32bppARGB*/, NULL, &bmp) == 0
        && bmp && (uintptr_t)bmp < 0x80000000u) return (uint32_t)(uintptr_t)bmp;
    static uint32_t n; return 0x06200000 | (++n & 0xFFFFF);
}
API uint32_t LoadIcon(int32_t inst, uintptr_t id) { (void)inst; (void)id; return make_icon(32, 32); }
API uint32_t CopyIcon(uint32_t h) { (void)h; return make_icon(32, 32); }
API uint32_t CreateIconIndirect(void *ii) { (void)ii; return make_icon(32, 32); }
API BOOL DestroyCursor(uint32_t h) { (void)h; return 1; }
API BOOL DestroyIcon(uint32_t h) { (void)h; return 1; }
API BOOL DrawIcon(uint32_t dc, int32_t x, int32_t y, uint32_t i) { (void)dc; (void)x; (void)y; (void)i; return 1; }
API BOOL DrawIconEx(uint32_t dc, int32_t x, int32_t y, uint32_t i, int32_t cx, int32_t cy, uint32_t s, uint32_t b, uint32_t f)
{ (void)dc; (void)x; (void)y; (void)i; (void)cx; (void)cy; (void)s; (void)b; (void)f; return 1; }
API uint32_t LoadBitmap(int32_t inst, uintptr_t id) { (void)inst; (void)id; return bitmap_new(16, 16, 32, 0); }
API int32_t LoadImage(int32_t inst, uintptr_t name, uint32_t type, int32_t cx, int32_t cy, uint32_t fl)
{
    (void)inst; (void)name; (void)fl;
    if (type == 0) return (int32_t)bitmap_new(cx > 0 ? cx : 16, cy > 0 ? cy : 16, 32, 0);
    return type == 1 ? (int32_t)make_icon(cx, cy) : (int32_t)(0x06000000 | 0x10000 | ((uint32_t)name & 0xFFFF));
}
API BOOL CreateCaret(uint32_t h, uint32_t b, int32_t w, int32_t hh) { (void)h; (void)b; (void)w; (void)hh; return 1; }
API BOOL DestroyCaret(void) { return 1; }
API BOOL ShowCaret(uint32_t h) { (void)h; return 1; }
API BOOL HideCaret(uint32_t h) { (void)h; return 1; }
static POINT caret;
API BOOL SetCaretPos(int32_t x, int32_t y) { caret.x = x; caret.y = y; return 1; }
API BOOL GetCaretPos(POINT *p) { *p = caret; return 1; }

API int16_t GetKeyState(int32_t vk) { return (int16_t)(key_down[vk & 0xFF] & 0x80 ? 0xFF80 : 0) | (key_down[vk & 0xFF] & 1); }
API int16_t GetAsyncKeyState(int32_t vk) { return GetKeyState(vk); }
API BOOL GetKeyboardState(uint8_t *ks) { memcpy(ks, key_down, 256); return 1; }
API BOOL SetKeyboardState(const uint8_t *ks) { memcpy(key_down, ks, 256); return 1; }
API uint32_t GetKeyboardLayout(uint32_t t) { (void)t; return 0x04090409; }
API uint32_t GetKeyboardLayoutList(int32_t n, uint32_t *l) { if (n > 0 && l) l[0] = 0x04090409; return 1; }
API uint32_t ActivateKeyboardLayout(uint32_t h, uint32_t f) { (void)h; (void)f; return 0x04090409; }
API uint32_t LoadKeyboardLayout(const char *id, uint32_t f) { (void)id; (void)f; return 0x04090409; }
API uint32_t MapVirtualKey(uint32_t code, uint32_t type)
{
    if (type == 2) return (code >= '0' && code <= '9') || (code >= 'A' && code <= 'Z') ? code : 0;
    return code;
}
API int32_t GetKeyNameText(int32_t lp, char *buf, int32_t n)
{
    int sc = (lp >> 16) & 0xFF;
    if (n > 0) snprintf(buf, n, "Key%d", sc);
    return n > 0 ? (int32_t)strlen(buf) : 0;
}
API int16_t VkKeyScan(char c) { return (c >= 'a' && c <= 'z') ? c - 32 : c; }
API BOOL IsCharAlpha(char c) { return (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (unsigned char)c >= 0xC0; }
API BOOL IsCharAlphaNumeric(char c) { return IsCharAlpha(c) || (c >= '0' && c <= '9'); }
API BOOL TrackMouseEvent(void *t) { (void)t; return 1; }
API BOOL MessageBeep(uint32_t t) { (void)t; return 1; }
API BOOL AnimateWindow(uint32_t h, uint32_t t, uint32_t f) { (void)h; (void)t; (void)f; return 0; }
API BOOL SetLayeredWindowAttributes(int32_t h, uint32_t k, uint8_t a, uint32_t f) { (void)h; (void)k; (void)a; (void)f; return 0; }
API BOOL WINNLSEnableIME(uint32_t h, BOOL e) { (void)h; (void)e; return 1; }

/* ---- hooks: installed, never called ---- */
API uint32_t SetWindowsHookEx(int32_t id, void *fn, int32_t mod, uint32_t tid) { (void)id; (void)fn; (void)mod; (void)tid; static uint32_t n; return 0x06400000 | ++n; }
API BOOL UnhookWindowsHookEx(uint32_t h) { (void)h; return 1; }
API int32_t CallNextHookEx(uint32_t h, int32_t c, int32_t wp, intptr_t lp) { (void)h; (void)c; (void)wp; (void)lp; return 0; }

/* ---- clipboard ---- */
static struct { uint32_t fmt; int32_t mem; } clip[16]; static int nclip;
API BOOL OpenClipboard(uint32_t h) { (void)h; return 1; }
API BOOL CloseClipboard(void) { return 1; }
API BOOL EmptyClipboard(void) { nclip = 0; return 1; }
API int32_t SetClipboardData(uint32_t fmt, int32_t mem)
{
    for (int i = 0; i < nclip; i++) if (clip[i].fmt == fmt) { clip[i].mem = mem; return mem; }
    if (nclip < 16) { clip[nclip].fmt = fmt; clip[nclip++].mem = mem; }
    return mem;
}
API int32_t GetClipboardData(uint32_t fmt) { for (int i = 0; i < nclip; i++) if (clip[i].fmt == fmt) return clip[i].mem; return 0; }
API BOOL IsClipboardFormatAvailable(uint32_t fmt) { return GetClipboardData(fmt) != 0; }

/* ---- rectangles ---- */
API BOOL SetRect(RECT *r, int32_t l, int32_t t, int32_t rr, int32_t b) { r->left = l; r->top = t; r->right = rr; r->bottom = b; return 1; }
API BOOL InflateRect(RECT *r, int32_t dx, int32_t dy) { r->left -= dx; r->right += dx; r->top -= dy; r->bottom += dy; return 1; }
API BOOL OffsetRect(RECT *r, int32_t dx, int32_t dy) { r->left += dx; r->right += dx; r->top += dy; r->bottom += dy; return 1; }
API BOOL IntersectRect(RECT *d, const RECT *a, const RECT *b)
{
    if (!a || !b) { memset(d, 0, sizeof *d); return 0; }
    RECT r = { a->left > b->left ? a->left : b->left, a->top > b->top ? a->top : b->top,
               a->right < b->right ? a->right : b->right, a->bottom < b->bottom ? a->bottom : b->bottom };
    if (r.right <= r.left || r.bottom <= r.top) { memset(d, 0, sizeof *d); return 0; }
    *d = r; return 1;
}
API BOOL UnionRect(RECT *d, const RECT *a, const RECT *b)
{
    RECT r = { a->left < b->left ? a->left : b->left, a->top < b->top ? a->top : b->top,
               a->right > b->right ? a->right : b->right, a->bottom > b->bottom ? a->bottom : b->bottom };
    *d = r; return 1;
}
API BOOL PtInRect(const RECT *r, POINT p) { return p.x >= r->left && p.x < r->right && p.y >= r->top && p.y < r->bottom; }
API BOOL IsRectEmpty(const RECT *r) { return r->right <= r->left || r->bottom <= r->top; }
API BOOL EqualRect(const RECT *a, const RECT *b) { return !memcmp(a, b, sizeof *a); }
API BOOL CopyRect(RECT *d, const RECT *s) { *d = *s; return 1; }

/* ---- message boxes: answered from WIN32_STANDIN_MSGBOX_ANSWER ---- */
API int32_t MessageBox(uint32_t h, const char *text, const char *cap, uint32_t type)
{
    (void)h;
    static const char *names[] = { "", "IDOK", "IDCANCEL", "IDABORT", "IDRETRY", "IDIGNORE", "IDYES", "IDNO" };
    int btn = type & 0xF, ans = 0;
    const char *a = env("WIN32_STANDIN_MSGBOX_ANSWER");
    if (a) {
        for (int i = 1; i < 8; i++) if (!strcasecmp(a, names[i]) || !strcasecmp(a, names[i] + 2)) ans = i;
        if (!ans) ans = atoi(a);
    }
    if (!ans) ans = btn == 0 ? 1 : btn == 2 ? 3 : btn == 4 ? 7 : 2;   /* OK / Abort / No / Cancel */
    const char *log = env("WIN32_STANDIN_MSGBOX_LOG");
    if (log) { FILE *f = fopen(log, "a"); if (f) { fprintf(f, "MESSAGEBOX\t%s\t%s\t%u\t%s\n", cap ? cap : "", text ? text : "", type, names[ans < 8 ? ans : 0]); fclose(f); } }
    return ans;
}

/* ---- diagnostics: the window tree on stderr (gdb: call win32_standin_dump()); at exit with WIN32_STANDIN_TRACE ---- */
static void dump_tree(Wnd *w, int depth)
{
    RECT r; GetWindowRect(w->h, &r);
    fprintf(stderr, "%*s%08x %-28s '%s' style=%08x %s rect=(%d,%d,%d,%d)\n", depth * 2, "", w->h, w->cls->name, w->text,
            w->style, IsWindowVisible(w->h) ? "visible" : "hidden", r.left, r.top, r.right, r.bottom);
    for (uint32_t k = w->first_child; k; k = W(k) ? W(k)->next : 0) dump_tree(W(k), depth + 1);
}
API void win32_standin_dump(void)
{
    fprintf(stderr, "win32 stand-in windows (active %08x, focus %08x):\n", GetActiveWindow(), GetFocus());
    for (uint32_t k = desktop.first_child; k; k = W(k) ? W(k)->next : 0) dump_tree(W(k), 1);
}
/* the first visible top-level window with a caption (the main form, once shown) */
API uint32_t win32_standin_main_window(void)
{
    for (uint32_t k = desktop.first_child; k; k = W(k) ? W(k)->next : 0)
        if ((W(k)->style & 0x10C00000) == 0x10C00000) return k;
    return 0;
}
__attribute__((destructor)) static void at_exit_dump(void) { if (env("WIN32_STANDIN_TRACE")) win32_standin_dump(); }
