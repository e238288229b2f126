/* Stand-in for Windows (renders nothing): kernel32, comctl32 (image lists), user32 menus, comdlg32, winspool,
 * advapi32, ole32, uxtheme, shell32 and imm32 of the Win32 stand-in (stubs/win32).
 * Dialogs answer from environment settings (WIN32_STANDIN_OPEN_FILE, WIN32_STANDIN_SAVE_FILE,
 * WIN32_STANDIN_FILTER_INDEX, WIN32_STANDIN_COLOR, WIN32_STANDIN_PRINTDLG) and are cancelled when the setting
 * is empty; the printer (WIN32_STANDIN_PRINTER, default "Stand-in Printer") accepts documents; the menu items a
 * user chooses come from WIN32_STANDIN_MENU. */
#include "standin.h"
#include <pthread.h>
#include <time.h>
#include <unistd.h>

/* ================= kernel32 ================= */
API uint32_t GetVersion(void) { return 0x0A280105; }          /* Windows XP 5.1.2600 */
API uint32_t GetTickCount(void) { return tick_count(); }
API int32_t MulDiv(int32_t a, int32_t b, int32_t c)
{
    if (!c) return -1;
    int64_t p = (int64_t)a * b;
    int64_t half = (c < 0 ? -c : c) / 2;
    int64_t r = ((p < 0) != (c < 0)) ? (p - ((p < 0) ? half : -half)) / c : (p + ((p < 0) ? -half : half)) / c;
    if (r > INT32_MAX || r < INT32_MIN) return -1;
    return (int32_t)r;
}
API uint32_t GetCurrentThreadId(void) { return (uint32_t)cur_tid(); }
API uint32_t GetCurrentProcessId(void) { return (uint32_t)getpid(); }
API uint32_t GetUserDefaultLCID(void) { return 0x409; }
API uint32_t GetThreadLocale(void) { return 0x409; }
API BOOL SetThreadLocale(uint32_t l) { (void)l; return 1; }
static uint32_t error_mode;
API uint32_t SetErrorMode(uint32_t m) { uint32_t o = error_mode; error_mode = m; return o; }
API void Sleep(uint32_t ms) { usleep((useconds_t)ms * 1000); }
API int32_t GetModuleHandle(const char *name) { (void)name; return 0x00400000; }
API int32_t LoadLibrary(const char *name) { (void)name; return 0x00500000; }
API BOOL FreeLibrary(int32_t h) { (void)h; return 1; }
API void *GetProcAddress(int32_t h, const char *name) { (void)h; (void)name; return NULL; }   /* optional features stay off */
API uint32_t GetModuleFileName(int32_t h, char *buf, uint32_t n)
{
    (void)h;
    char path[4096] = "", cmd[8192]; FILE *f = fopen("/proc/self/cmdline", "rb");
    size_t len = f ? fread(cmd, 1, sizeof cmd - 1, f) : 0; if (f) fclose(f); cmd[len] = 0;
    for (size_t i = 0; i < len; i += strlen(cmd + i) + 1) {
        size_t l = strlen(cmd + i);
        if (l > 4 && (!strcasecmp(cmd + i + l - 4, ".exe") || !strcasecmp(cmd + i + l - 4, ".dll"))) {
            if (cmd[i] == '/') snprintf(path, sizeof path, "%s", cmd + i);
            else { char cwd[4096]; if (getcwd(cwd, sizeof cwd)) snprintf(path, sizeof path, "%.2000s/%.2000s", cwd, cmd + i); }
            break;
        }
    }
    if (!*path) { ssize_t r = readlink("/proc/self/exe", path, sizeof path - 1); if (r > 0) path[r] = 0; }
    if (!buf || !n) return 0;
    snprintf(buf, n, "%s", path);
    return (uint32_t)strlen(buf);
}
API uint32_t GetTempPathW(uint32_t n, uint16_t *buf)
{
    const char *t = getenv("TMPDIR"); if (!t || !*t) t = "/tmp";
    char tmp[1024]; snprintf(tmp, sizeof tmp, "%s%s", t, t[strlen(t) - 1] == '/' ? "" : "/");
    uint32_t len = (uint32_t)strlen(tmp);
    if (!buf || n <= len) return len + 1;
    for (uint32_t i = 0; i <= len; i++) buf[i] = (unsigned char)tmp[i];
    return len;
}
API uint32_t FormatMessage(uint32_t fl, const void *src, uint32_t id, uint32_t lang, char *buf, uint32_t n, void *args)
{
    (void)fl; (void)src; (void)lang; (void)args;
    if (!buf || !n) return 0;
    snprintf(buf, n, "System error %u.", id);
    return (uint32_t)strlen(buf);
}
API void GetStartupInfo(uint8_t *si) { memset(si, 0, 92); *(uint32_t *)si = 96; }
API uint32_t GetLastError(void) { return (uint32_t)errno; }
API void SetLastError(uint32_t e) { errno = (int)e; }

typedef struct { pthread_mutex_t m; pthread_cond_t c; int manual, set; } Event;
API int32_t CreateEvent(void *attr, BOOL manual, BOOL initial, const char *name)
{
    (void)attr; (void)name;
    Event *e = calloc(1, sizeof *e); pthread_mutex_init(&e->m, NULL); pthread_cond_init(&e->c, NULL);
    e->manual = manual; e->set = initial;
    return (int32_t)h_new(K_MISC, e);
}
API BOOL SetEvent(int32_t h) { Event *e = h_get((uint32_t)h, K_MISC); if (!e) return 0; pthread_mutex_lock(&e->m); e->set = 1; pthread_cond_broadcast(&e->c); pthread_mutex_unlock(&e->m); return 1; }
API BOOL ResetEvent(int32_t h) { Event *e = h_get((uint32_t)h, K_MISC); if (!e) return 0; e->set = 0; return 1; }
API uint32_t WaitForSingleObject(int32_t h, uint32_t ms)
{
    Event *e = h_get((uint32_t)h, K_MISC); if (!e) return 0xFFFFFFFF;
    struct timespec ts; clock_gettime(CLOCK_REALTIME, &ts);
    ts.tv_sec += ms / 1000; ts.tv_nsec += (ms % 1000) * 1000000L; if (ts.tv_nsec >= 1000000000L) { ts.tv_sec++; ts.tv_nsec -= 1000000000L; }
    pthread_mutex_lock(&e->m);
    int rc = 0;
    while (!e->set && rc == 0) rc = ms == 0xFFFFFFFF ? pthread_cond_wait(&e->c, &e->m) : pthread_cond_timedwait(&e->c, &e->m, &ts);
    int got = e->set; if (got && !e->manual) e->set = 0;
    pthread_mutex_unlock(&e->m);
    return got ? 0 : 0x102;
}
API BOOL CloseHandle(int32_t h) { (void)h; return 1; }
API int32_t CreateThread(void *attr, uint32_t stack, void *fn, void *param, uint32_t flags, uint32_t *tid)
{ (void)attr; (void)stack; (void)fn; (void)param; (void)flags; if (tid) *tid = 0; return 0; }   /* the VCL's hint thread is not started */

/* GlobalAlloc: a handle table over low memory */
typedef struct { void *p; uint32_t size; } GMem;
API int32_t GlobalAlloc(uint32_t fl, uint32_t n)
{
    (void)fl; GMem *g = calloc(1, sizeof *g); g->p = lowalloc(n ? n : 1); g->size = n;
    return (int32_t)h_new(K_MEM, g);
}
static GMem *GM(int32_t h) { return h_get((uint32_t)h, K_MEM); }
API void *GlobalLock(int32_t h) { GMem *g = GM(h); return g ? g->p : NULL; }
API BOOL GlobalUnlock(int32_t h) { (void)h; return 0; }
API uint32_t GlobalSize(int32_t h) { GMem *g = GM(h); return g ? g->size : 0; }
API int32_t GlobalFree(int32_t h) { GMem *g = GM(h); if (!g) return h; h_free((uint32_t)h); free(g->p); free(g); return 0; }
API int32_t GlobalReAlloc(int32_t h, uint32_t n, uint32_t fl) { (void)fl; GMem *g = GM(h); if (!g) return 0; void *p = realloc(g->p, n ? n : 1); if (!p) return 0; g->p = p; g->size = n; return h; }

/* ================= advapi32, ole32, uxtheme, shell32, imm32 ================= */
API int32_t RegOpenKeyEx(uint32_t k, const char *s, uint32_t o, uint32_t sam, uint32_t *out) { (void)k; (void)s; (void)o; (void)sam; if (out) *out = 0; return 2; }
API int32_t RegQueryValueEx(uint32_t k, const char *n, void *r, void *t, char *d, int32_t *cb) { (void)k; (void)n; (void)r; (void)t; (void)d; (void)cb; return 2; }
API int32_t RegCloseKey(uint32_t k) { (void)k; return 0; }
API int32_t CoInitialize(void *p) { (void)p; return 0; }
API int32_t CoInitializeEx(void *p, int32_t f) { (void)p; (void)f; return 0; }
API void CoUninitialize(void) {}
API BOOL IsAppThemed(void) { return 0; }
API BOOL IsThemeActive(void) { return 0; }
API int32_t OpenThemeData(uint32_t h, const char *c) { (void)h; (void)c; return 0; }
API int32_t CloseThemeData(int32_t t) { (void)t; return 0; }
#define E_NOTIMPL ((int32_t)0x80004001)
API int32_t DrawThemeBackground(int32_t t, uint32_t dc, int32_t p, int32_t s, const RECT *r, const RECT *c) { (void)t; (void)dc; (void)p; (void)s; (void)r; (void)c; return E_NOTIMPL; }
API int32_t DrawThemeEdge(int32_t t, uint32_t dc, int32_t p, int32_t s, const RECT *r, uint32_t e, uint32_t f, RECT *o) { (void)t; (void)dc; (void)p; (void)s; (void)r; (void)e; (void)f; (void)o; return E_NOTIMPL; }
API int32_t DrawThemeIcon(int32_t t, uint32_t dc, int32_t p, int32_t s, const RECT *r, int32_t i, int32_t x) { (void)t; (void)dc; (void)p; (void)s; (void)r; (void)i; (void)x; return E_NOTIMPL; }
API int32_t DrawThemeParentBackground(uint32_t h, uint32_t dc, const RECT *r) { (void)h; (void)dc; (void)r; return E_NOTIMPL; }
API int32_t DrawThemeText(int32_t t, uint32_t dc, int32_t p, int32_t s, const char *x, int32_t n, uint32_t f, uint32_t f2, const RECT *r) { (void)t; (void)dc; (void)p; (void)s; (void)x; (void)n; (void)f; (void)f2; (void)r; return E_NOTIMPL; }
API int32_t GetThemeBackgroundContentRect(int32_t t, uint32_t dc, int32_t p, int32_t s, const RECT *b, RECT *c) { (void)t; (void)dc; (void)p; (void)s; if (c && b) *c = *b; return E_NOTIMPL; }
API BOOL GetThemeSysBool(int32_t t, int32_t id) { (void)t; (void)id; return 0; }
API uint32_t GetThemeSysColor(int32_t t, int32_t id) { (void)t; return sys_color(id); }
API BOOL IsThemeBackgroundPartiallyTransparent(int32_t t, int32_t p, int32_t s) { (void)t; (void)p; (void)s; return 0; }
API int32_t ShellExecute(uint32_t h, const char *op, const char *file, const char *params, const char *dir, int32_t show)
{
    (void)h; (void)dir; (void)show;
    const char *log = env("WIN32_STANDIN_SHELL_LOG");
    if (log) { FILE *f = fopen(log, "a"); if (f) { fprintf(f, "SHELLEXECUTE\t%s\t%s\t%s\n", op ? op : "", file ? file : "", params ? params : ""); fclose(f); } }
    return 42;
}
API BOOL Shell_NotifyIcon(uint32_t m, void *d) { (void)m; (void)d; return 1; }
API int32_t ImmGetContext(uint32_t h) { (void)h; return 0; }
API BOOL ImmReleaseContext(uint32_t h, int32_t c) { (void)h; (void)c; return 1; }
API BOOL ImmSetOpenStatus(int32_t c, BOOL o) { (void)c; (void)o; return 0; }
API BOOL ImmGetConversionStatus(int32_t c, uint32_t *a, uint32_t *b) { (void)c; if (a) *a = 0; if (b) *b = 0; return 0; }
API BOOL ImmSetConversionStatus(int32_t c, uint32_t a, uint32_t b) { (void)c; (void)a; (void)b; return 0; }
API BOOL ImmIsIME(uint32_t k) { (void)k; return 0; }
API BOOL ImmNotifyIME(int32_t c, uint32_t a, uint32_t i, uint32_t v) { (void)c; (void)a; (void)i; (void)v; return 0; }
API BOOL ImmSetCompositionFont(int32_t c, void *lf) { (void)c; (void)lf; return 0; }
API BOOL ImmSetCompositionWindow(int32_t c, void *f) { (void)c; (void)f; return 0; }

/* ================= comctl32 ================= */
API void InitCommonControls(void) {}
API BOOL InitCommonControlsEx(const void *icc) { (void)icc; return 1; }
API BOOL InitCommonControl(int32_t c) { (void)c; return 1; }
typedef struct { int cx, cy, count; uint32_t flags, bk; int grow; } ImageList;
static ImageList *IL(int32_t h) { return h_get((uint32_t)h, K_IML); }
API int32_t ImageList_Create(int32_t cx, int32_t cy, uint32_t fl, int32_t init, int32_t grow)
{ (void)init; ImageList *l = calloc(1, sizeof *l); l->cx = cx; l->cy = cy; l->flags = fl; l->bk = 0xFFFFFFFF; l->grow = grow; return (int32_t)h_new(K_IML, l); }
API BOOL ImageList_Destroy(int32_t h) { ImageList *l = IL(h); if (!l) return 0; h_free((uint32_t)h); free(l); return 1; }
API int32_t ImageList_GetImageCount(int32_t h) { ImageList *l = IL(h); return l ? l->count : 0; }
API BOOL ImageList_SetImageCount(int32_t h, uint32_t n) { ImageList *l = IL(h); if (!l) return 0; l->count = (int)n; return 1; }
API int32_t ImageList_Add(int32_t h, uint32_t img, uint32_t mask)
{
    (void)mask; ImageList *l = IL(h); if (!l) return -1;
    int n = 1;
    BITMAP bm; extern int32_t GetObject(uint32_t, int32_t, void *);
    if (img && GetObject(img, sizeof bm, &bm) && l->cx > 0 && bm.bmWidth >= l->cx) n = bm.bmWidth / l->cx;
    int first = l->count; l->count += n; return first;
}
API int32_t ImageList_AddMasked(int32_t h, uint32_t img, uint32_t c) { (void)c; return ImageList_Add(h, img, 0); }
API int32_t ImageList_ReplaceIcon(int32_t h, int32_t i, uint32_t icon)
{
    (void)icon; ImageList *l = IL(h); if (!l) return -1;
    if (i < 0 || i >= l->count) return l->count++;
    return i;
}
API BOOL ImageList_Replace(int32_t h, int32_t i, uint32_t img, uint32_t mask) { (void)img; (void)mask; ImageList *l = IL(h); return l && i >= 0 && i < l->count; }
API BOOL ImageList_Remove(int32_t h, int32_t i) { ImageList *l = IL(h); if (!l) return 0; if (i < 0) l->count = 0; else if (i < l->count) l->count--; else return 0; return 1; }
API BOOL ImageList_GetIconSize(int32_t h, int32_t *cx, int32_t *cy) { ImageList *l = IL(h); if (!l) return 0; *cx = l->cx; *cy = l->cy; return 1; }
API BOOL ImageList_SetIconSize(int32_t h, int32_t cx, int32_t cy) { ImageList *l = IL(h); if (!l) return 0; l->cx = cx; l->cy = cy; l->count = 0; return 1; }
API uint32_t ImageList_GetBkColor(int32_t h) { ImageList *l = IL(h); return l ? l->bk : 0xFFFFFFFF; }
API uint32_t ImageList_SetBkColor(int32_t h, uint32_t c) { ImageList *l = IL(h); if (!l) return 0xFFFFFFFF; uint32_t o = l->bk; l->bk = c; return o; }
API BOOL ImageList_Draw(int32_t h, int32_t i, uint32_t dc, int32_t x, int32_t y, uint32_t st) { (void)dc; (void)x; (void)y; (void)st; ImageList *l = IL(h); return l && i >= 0 && i < l->count; }
API BOOL ImageList_DrawEx(int32_t h, int32_t i, uint32_t dc, int32_t x, int32_t y, int32_t dx, int32_t dy, uint32_t bk, uint32_t fg, uint32_t st)
{ (void)dx; (void)dy; (void)bk; (void)fg; return ImageList_Draw(h, i, dc, x, y, st); }
typedef struct { uint32_t hbmImage, hbmMask; int32_t u1, u2; RECT rcImage; } IMAGEINFO;
API BOOL ImageList_GetImageInfo(int32_t h, int32_t i, IMAGEINFO *ii)
{
    ImageList *l = IL(h); if (!l || i < 0 || i >= l->count) return 0;
    memset(ii, 0, sizeof *ii); ii->rcImage.left = i * l->cx; ii->rcImage.right = (i + 1) * l->cx; ii->rcImage.bottom = l->cy;
    return 1;
}
extern uint32_t make_icon(int, int);
API uint32_t ImageList_GetIcon(int32_t h, int32_t i, uint32_t fl) { (void)fl; ImageList *l = IL(h); return l && i >= 0 && i < l->count ? make_icon(l->cx, l->cy) : 0; }
API BOOL ImageList_SetOverlayImage(int32_t h, int32_t i, int32_t o) { (void)o; ImageList *l = IL(h); return l && i >= 0 && i < l->count; }
API int32_t ImageList_LoadImage(int32_t inst, uintptr_t bmp, int32_t cx, int32_t grow, uint32_t mask, uint32_t type, uint32_t fl)
{ (void)inst; (void)bmp; (void)mask; (void)type; (void)fl; return ImageList_Create(cx, cx, 0, 0, grow); }
API int32_t ImageList_Read(void *s) { (void)s; return 0; }
API BOOL ImageList_Write(int32_t h, void *s) { (void)h; (void)s; return 0; }
API int32_t ImageList_WriteEx(int32_t h, uint32_t f, void *s) { (void)h; (void)f; (void)s; return (int32_t)0x80004005; }
API int32_t ImageList_Duplicate(int32_t h) { ImageList *l = IL(h); if (!l) return 0; ImageList *n = malloc(sizeof *n); *n = *l; return (int32_t)h_new(K_IML, n); }
static int dragging;
API BOOL ImageList_BeginDrag(int32_t h, int32_t t, int32_t x, int32_t y) { (void)h; (void)t; (void)x; (void)y; dragging = 1; return 1; }
API BOOL ImageList_DragEnter(uint32_t w, int32_t x, int32_t y) { (void)w; (void)x; (void)y; return 1; }
API BOOL ImageList_DragLeave(uint32_t w) { (void)w; return 1; }
API BOOL ImageList_DragMove(int32_t x, int32_t y) { (void)x; (void)y; return 1; }
API BOOL ImageList_DragShowNolock(BOOL s) { (void)s; return 1; }
API BOOL ImageList_EndDrag(void) { dragging = 0; return 1; }
API int32_t ImageList_GetDragImage(POINT *p, POINT *hs) { if (p) p->x = p->y = 0; if (hs) hs->x = hs->y = 0; return 0; }

/* ================= user32 menus ================= */
typedef struct { uint32_t id, type, state, sub, data; char *text; uint32_t bmp; } MItem;
typedef struct { MItem *it; int n, cap; int popup; } Menu;
static Menu *M(uint32_t h) { return h_get(h, K_MENU); }
API uint32_t CreateMenu(void) { return h_new(K_MENU, calloc(1, sizeof(Menu))); }
API uint32_t CreatePopupMenu(void) { Menu *m = calloc(1, sizeof(Menu)); m->popup = 1; return h_new(K_MENU, m); }
API BOOL DestroyMenu(uint32_t h) { Menu *m = M(h); if (!m) return 0; for (int i = 0; i < m->n; i++) free(m->it[i].text); free(m->it); free(m); h_free(h); return 1; }
API BOOL IsMenu(uint32_t h) { return M(h) != NULL; }
static int mfind(Menu *m, uint32_t item, int bypos)
{
    if (bypos) return (int)item < m->n ? (int)item : -1;
    for (int i = 0; i < m->n; i++) if (m->it[i].id == item && !m->it[i].sub) return i;
    for (int i = 0; i < m->n; i++) if (m->it[i].id == item) return i;
    return -1;
}
static MItem *minsert(Menu *m, int at)
{
    if (m->n == m->cap) { m->cap = m->cap ? m->cap * 2 : 8; m->it = realloc(m->it, m->cap * sizeof *m->it); }
    if (at < 0 || at > m->n) at = m->n;
    memmove(m->it + at + 1, m->it + at, (m->n - at) * sizeof *m->it); m->n++;
    memset(&m->it[at], 0, sizeof m->it[at]);
    return &m->it[at];
}
API BOOL InsertMenu(uint32_t h, uint32_t pos, uint32_t fl, uintptr_t id, const char *text)
{
    Menu *m = M(h); if (!m) return 0;
    int at = (fl & 0x400) ? (int)pos : mfind(m, pos, 0);      /* MF_BYPOSITION */
    if (pos == 0xFFFFFFFF) at = -1;
    MItem *it = minsert(m, at);
    it->type = fl & (0x800 | 0x4 | 0x100 | 0x20 | 0x40 | 0x4000);
    it->state = fl & (0x1 | 0x2 | 0x8 | 0x80);
    if (fl & 0x10) it->sub = (uint32_t)id; else it->id = (uint32_t)id;
    if (!(fl & (0x800 | 0x4 | 0x100)) && (uintptr_t)text > 0xFFFF) it->text = xstrdup(text);
    return 1;
}
API BOOL AppendMenu(uint32_t h, uint32_t fl, uintptr_t id, const char *text) { return InsertMenu(h, 0xFFFFFFFF, fl | 0x400, id, text); }
typedef struct { uint32_t cbSize, fMask, fType, fState, wID, hSubMenu, hbmpChecked, hbmpUnchecked; int32_t dwItemData; char *dwTypeData; uint32_t cch, hbmpItem; } MENUITEMINFO;
static void mset(MItem *it, const MENUITEMINFO *mi)
{
    if (mi->fMask & 0x1) it->state = mi->fState;
    if (mi->fMask & 0x2) it->id = mi->wID;
    if (mi->fMask & 0x4) it->sub = mi->hSubMenu;
    if (mi->fMask & 0x20) it->data = (uint32_t)mi->dwItemData;
    if (mi->fMask & 0x80) it->bmp = mi->hbmpItem;
    if (mi->fMask & (0x10 | 0x100)) it->type = mi->fType;
    if (((mi->fMask & 0x40) || ((mi->fMask & 0x10) && !(mi->fType & 0x904))) && mi->dwTypeData && (uintptr_t)mi->dwTypeData > 0xFFFF) { free(it->text); it->text = xstrdup(mi->dwTypeData); }
}
API BOOL InsertMenuItem(uint32_t h, uint32_t item, BOOL bypos, const MENUITEMINFO *mi)
{
    Menu *m = M(h); if (!m || !mi) return 0;
    int at = bypos ? (int)item : mfind(m, item, 0);
    MItem *it = minsert(m, at); mset(it, mi); return 1;
}
API BOOL SetMenuItemInfo(uint32_t h, uint32_t item, BOOL bypos, const MENUITEMINFO *mi)
{ Menu *m = M(h); if (!m || !mi) return 0; int i = mfind(m, item, bypos); if (i < 0) return 0; mset(&m->it[i], mi); return 1; }
API BOOL GetMenuItemInfo(uint32_t h, uint32_t item, BOOL bypos, MENUITEMINFO *mi)
{
    Menu *m = M(h); if (!m || !mi) return 0; int i = mfind(m, item, bypos); if (i < 0) return 0;
    MItem *it = &m->it[i];
    if (mi->fMask & 0x1) mi->fState = it->state;
    if (mi->fMask & 0x2) mi->wID = it->id;
    if (mi->fMask & 0x4) mi->hSubMenu = it->sub;
    if (mi->fMask & 0x20) mi->dwItemData = (int32_t)it->data;
    if (mi->fMask & (0x10 | 0x100)) mi->fType = it->type;
    if (mi->fMask & (0x40 | 0x10)) {
        const char *t = it->text ? it->text : "";
        if (mi->dwTypeData && mi->cch) snprintf(mi->dwTypeData, mi->cch + 1, "%s", t);
        mi->cch = (uint32_t)strlen(t);
    }
    return 1;
}
API BOOL DeleteMenu(uint32_t h, uint32_t item, uint32_t fl)
{
    Menu *m = M(h); if (!m) return 0; int i = mfind(m, item, (fl & 0x400) != 0); if (i < 0) return 0;
    free(m->it[i].text); memmove(m->it + i, m->it + i + 1, (m->n - i - 1) * sizeof *m->it); m->n--; return 1;
}
API BOOL RemoveMenu(uint32_t h, uint32_t item, uint32_t fl) { return DeleteMenu(h, item, fl); }
API int32_t GetMenuItemCount(uint32_t h) { Menu *m = M(h); return m ? m->n : -1; }
API uint32_t GetMenuItemID(uint32_t h, int32_t pos) { Menu *m = M(h); if (!m || pos < 0 || pos >= m->n) return 0xFFFFFFFF; return m->it[pos].sub ? 0xFFFFFFFF : m->it[pos].id; }
API uint32_t GetSubMenu(uint32_t h, int32_t pos) { Menu *m = M(h); if (!m || pos < 0 || pos >= m->n) return 0; return m->it[pos].sub; }
API uint32_t GetMenuState(uint32_t h, uint32_t item, uint32_t fl)
{
    Menu *m = M(h); if (!m) return 0xFFFFFFFF; int i = mfind(m, item, (fl & 0x400) != 0); if (i < 0) return 0xFFFFFFFF;
    uint32_t r = m->it[i].state | m->it[i].type;
    if (m->it[i].sub) { Menu *s = M(m->it[i].sub); r = (r & 0xFF) | 0x10 | ((s ? s->n : 0) << 8); }
    return r;
}
API int32_t GetMenuString(uint32_t h, uint32_t item, char *buf, int32_t n, uint32_t fl)
{
    Menu *m = M(h); if (!m) return 0; int i = mfind(m, item, (fl & 0x400) != 0); if (i < 0) return 0;
    const char *t = m->it[i].text ? m->it[i].text : "";
    if (buf && n > 0) snprintf(buf, n, "%s", t);
    return (int32_t)strlen(t);
}
API uint32_t CheckMenuItem(uint32_t h, uint32_t item, uint32_t fl)
{
    Menu *m = M(h); if (!m) return 0xFFFFFFFF; int i = mfind(m, item, (fl & 0x400) != 0); if (i < 0) return 0xFFFFFFFF;
    uint32_t o = m->it[i].state & 8; m->it[i].state = (m->it[i].state & ~8u) | (fl & 8); return o;
}
API BOOL EnableMenuItem(uint32_t h, uint32_t item, uint32_t fl)
{
    Menu *m = M(h); if (!m) return -1; int i = mfind(m, item, (fl & 0x400) != 0); if (i < 0) return -1;
    uint32_t o = m->it[i].state & 3; m->it[i].state = (m->it[i].state & ~3u) | (fl & 3); return (BOOL)o;
}
API uint32_t GetMenu(uint32_t hw) { Wnd *w = W(hw); return w ? w->menu : 0; }
API BOOL SetMenu(uint32_t hw, uint32_t menu)
{
    Wnd *w = W(hw); if (!w) return 0;
    int had = w->menu != 0; w->menu = menu;
    if (had != (menu != 0)) { extern BOOL SetWindowPos(uint32_t, uint32_t, int32_t, int32_t, int32_t, int32_t, uint32_t); SetWindowPos(hw, 0, 0, 0, 0, 0, 0x20 | 0x1 | 0x2 | 0x4 | 0x10); }
    return 1;
}
API BOOL DrawMenuBar(uint32_t hw) { return W(hw) != NULL; }
API uint32_t GetSystemMenu(uint32_t hw, BOOL revert)
{
    Wnd *w = W(hw); if (!w) return 0;
    if (revert) { if (w->sysmenu) DestroyMenu(w->sysmenu); w->sysmenu = 0; return 0; }
    if (!w->sysmenu) {
        w->sysmenu = CreatePopupMenu();
        static const struct { uint32_t id; const char *t; } items[] = { {0xF120, "&Restore"}, {0xF010, "&Move"}, {0xF000, "&Size"},
            {0xF020, "Mi&nimize"}, {0xF030, "Ma&ximize"}, {0, NULL}, {0xF060, "&Close\tAlt+F4"} };
        for (size_t i = 0; i < sizeof items / sizeof *items; i++) AppendMenu(w->sysmenu, items[i].t ? 0 : 0x800, items[i].id, items[i].t);
    }
    return w->sysmenu;
}
API BOOL TrackPopupMenu(uint32_t h, uint32_t fl, int32_t x, int32_t y, int32_t r, uint32_t hw, const RECT *rc) { (void)h; (void)fl; (void)x; (void)y; (void)r; (void)hw; (void)rc; return 0; }
API BOOL TrackPopupMenuEx(uint32_t h, uint32_t fl, int32_t x, int32_t y, uint32_t hw, void *p) { (void)h; (void)fl; (void)x; (void)y; (void)hw; (void)p; return 0; }
API uint32_t CreateAcceleratorTable(const void *a, int32_t n) { (void)a; (void)n; static uint32_t k; return 0x06600000 | ++k; }
API BOOL DestroyAcceleratorTable(uint32_t h) { (void)h; return 1; }
API BOOL HiliteMenuItem(uint32_t hw, uint32_t h, uint32_t i, uint32_t f) { (void)hw; (void)h; (void)i; (void)f; return 1; }
/* WIN32_STANDIN_MENU: the menu items a user chooses, in order, separated by ';' (captions without '&'). user32 calls
 * this from WaitMessage, when the program waits for input: the next item found, enabled, in the menu of the
 * active window is chosen (WM_COMMAND with its id). */
static uint32_t menu_find(uint32_t h, const char *name, int depth)
{
    Menu *m = M(h); if (!m || depth > 8) return 0;
    for (int i = 0; i < m->n; i++) {
        MItem *it = &m->it[i]; uint32_t id;
        if (it->sub) { if ((id = menu_find(it->sub, name, depth + 1))) return id; continue; }
        if (!it->text || (it->state & 0x3)) continue;
        char t[128]; int n = 0;
        for (const char *p = it->text; *p && *p != '\t' && n < 127; p++) if (*p != '&') t[n++] = *p;
        t[n] = 0;
        if (!strcasecmp(t, name)) return it->id;
    }
    return 0;
}
int choose_menu(uint32_t hw)
{
    extern BOOL PostMessage(uint32_t, uint32_t, int32_t, int32_t);
    static int chosen;
    const char *p = env("WIN32_STANDIN_MENU");
    for (int k = 0; p && k < chosen; k++) { p = strchr(p, ';'); if (p) p++; }
    if (!p || !*p) return 0;
    char name[128]; size_t n = strcspn(p, ";"); if (n > 127) n = 127;
    memcpy(name, p, n); name[n] = 0;
    uint32_t id = menu_find(GetMenu(hw), name, 0);
    if (!id) return 0;
    chosen++;
    PostMessage(hw, 0x111 /*WM_COMMAND*/, id, 0);
    return 1;
}

/* ================= comdlg32: answered from the environment ================= */
typedef struct {   /* tagOFN, 64-bit Mono layout */
    uint32_t lStructSize, hwndOwner; int32_t hInstance; const char *lpstrFilter; char *lpstrCustomFilter; uint32_t nMaxCustFilter, nFilterIndex;
    char *lpstrFile; uint32_t nMaxFile; char *lpstrFileTitle; uint32_t nMaxFileTitle; const char *lpstrInitialDir, *lpstrTitle;
    uint32_t Flags; uint16_t nFileOffset, nFileExtension; const char *lpstrDefExt; int32_t lCustData; void *lpfnHook; const char *lpTemplateName;
    int32_t pvReserved; uint32_t dwReserved, FlagsEx;
} OFN;
static uint32_t comdlg_error;
API uint32_t CommDlgExtendedError(void) { return comdlg_error; }
static BOOL file_dialog(OFN *o, const char *var)
{
    comdlg_error = 0;
    const char *ans = env(var);
    if (!o || !ans) return 0;
    if (!o->lpstrFile || o->nMaxFile <= strlen(ans) + 1) { comdlg_error = 0x3003; return 0; }  /* FNERR_BUFFERTOOSMALL */
    memset(o->lpstrFile, 0, o->nMaxFile);
    strcpy(o->lpstrFile, ans);
    const char *slash = strrchr(ans, '/'); const char *bs = strrchr(ans, '\\'); if (bs > slash) slash = bs;
    o->nFileOffset = (uint16_t)(slash ? slash - ans + 1 : 0);
    const char *dot = strrchr(ans + o->nFileOffset, '.');
    o->nFileExtension = (uint16_t)(dot ? dot - ans + 1 : strlen(ans));
    if (o->lpstrFileTitle && o->nMaxFileTitle) snprintf(o->lpstrFileTitle, o->nMaxFileTitle, "%s", ans + o->nFileOffset);
    const char *fi = env("WIN32_STANDIN_FILTER_INDEX");
    if (fi) o->nFilterIndex = (uint32_t)atoi(fi);
    else if (!o->nFilterIndex) o->nFilterIndex = 1;
    return 1;
}
API BOOL GetOpenFileName(OFN *o) { return file_dialog(o, "WIN32_STANDIN_OPEN_FILE"); }
API BOOL GetSaveFileName(OFN *o) { return file_dialog(o, "WIN32_STANDIN_SAVE_FILE"); }
typedef struct { uint32_t lStructSize, hwndOwner, hInstance, rgbResult; uint32_t *lpCustColors; uint32_t Flags; int32_t lCustData; void *hook; const char *tmpl; } CHOOSECOLOR;
API BOOL ChooseColor(CHOOSECOLOR *c)
{
    comdlg_error = 0;
    const char *ans = env("WIN32_STANDIN_COLOR");
    if (!c || !ans) return 0;
    c->rgbResult = (uint32_t)strtoul(ans[0] == '#' ? ans + 1 : ans, NULL, ans[0] == '#' ? 16 : 0);
    return 1;
}
typedef struct __attribute__((packed)) {
    uint32_t lStructSize, hwndOwner; int32_t hDevMode, hDevNames; uint32_t hDC, Flags;
    uint16_t nFromPage, nToPage, nMinPage, nMaxPage, nCopies; int32_t hInstance, lCustData;
    void *hook1, *hook2; const char *t1, *t2; int32_t ht1, ht2;
} PRINTDLG;
extern uint32_t CreateDC(const char *, const char *, void *, void *);
API BOOL PrintDlg(PRINTDLG *p)
{
    comdlg_error = 0;
    const char *ans = env("WIN32_STANDIN_PRINTDLG");
    if (!p || !ans || !strcmp(ans, "0") || !strcasecmp(ans, "cancel")) return 0;
    if (p->Flags & 0x100) p->hDC = CreateDC("WINSPOOL", env("WIN32_STANDIN_PRINTER") ? env("WIN32_STANDIN_PRINTER") : "Stand-in Printer", NULL, NULL);  /* PD_RETURNDC */
    if (!p->nCopies) p->nCopies = 1;
    return 1;
}
API BOOL PageSetupDlg(void *p) { (void)p; return 0; }

/* ================= winspool ================= */
static const char *printer(void) { const char *p = env("WIN32_STANDIN_PRINTER"); return p ? p : "Stand-in Printer"; }
API BOOL EnumPrinters(uint32_t flags, void *name, uint32_t level, uint8_t *buf, uint32_t cb, uint32_t *needed, uint32_t *returned)
{
    (void)flags; (void)name;
    const char *pn = printer(), *port = "LPT1:";
    /* PRINTER_INFO_1/4/5 as Windows lays them out: pointer-sized string pointers (the VCL reads them with ReadIntPtr) */
    typedef struct { uint32_t Flags; char *pDescription, *pName, *pComment; } PI1;
    typedef struct { char *pPrinterName, *pServerName; uint32_t Attributes; } PI4;
    typedef struct { char *pPrinterName, *pPortName; uint32_t Attributes, DeviceNotSelectedTimeout, TransmissionRetryTimeout; } PI5;
    uint32_t fixed = level == 4 ? sizeof(PI4) : level == 5 ? sizeof(PI5) : level == 1 ? sizeof(PI1) : 0;
    if (!fixed) { *needed = 0; *returned = 0; return 1; }
    uint32_t need = fixed + (uint32_t)strlen(pn) + 1 + (uint32_t)strlen(port) + 1;
    *needed = need; *returned = 0;
    if (!buf || cb < need) { errno = 122; return 0; }     /* ERROR_INSUFFICIENT_BUFFER */
    memset(buf, 0, need);
    char *s1 = (char *)buf + fixed, *s2 = s1 + strlen(pn) + 1;
    strcpy(s1, pn); strcpy(s2, port);
    if (level == 4) { PI4 *f = (PI4 *)buf; f->pPrinterName = s1; f->Attributes = 2; }
    else if (level == 5) { PI5 *f = (PI5 *)buf; f->pPrinterName = s1; f->pPortName = s2; f->Attributes = 2; f->DeviceNotSelectedTimeout = 15000; f->TransmissionRetryTimeout = 45000; }
    else { PI1 *f = (PI1 *)buf; f->pDescription = s1; f->pName = s1; }
    *returned = 1;
    return 1;
}
API BOOL OpenPrinter(const char *name, int32_t *h, void *def) { (void)def; (void)name; *h = 0x06700001; return 1; }
API BOOL ClosePrinter(int32_t h) { (void)h; return 1; }
#define DEVMODE_SIZE 156
API int32_t DocumentProperties(uint32_t hw, int32_t hp, const char *dev, uint8_t *out, const uint8_t *in, uint32_t mode)
{
    (void)hw; (void)hp;
    if (!mode) return DEVMODE_SIZE;
    if ((mode & 2) && out) {                               /* DM_OUT_BUFFER */
        if ((mode & 8) && in) memcpy(out, in, DEVMODE_SIZE);    /* DM_IN_BUFFER */
        else {
            memset(out, 0, DEVMODE_SIZE);
            snprintf((char *)out, 32, "%s", dev ? dev : printer());
            *(uint16_t *)(out + 32) = 0x401; *(uint16_t *)(out + 36) = DEVMODE_SIZE;
            *(uint32_t *)(out + 40) = 0x1 | 0x2 | 0x100 | 0x400;      /* orientation, paper size, copies, print quality */
            *(int16_t *)(out + 44) = 1; *(int16_t *)(out + 46) = 9;    /* portrait, A4 */
            *(int16_t *)(out + 54) = 1; *(int16_t *)(out + 58) = 600;  /* copies, quality */
        }
    }
    return 1;   /* IDOK */
}
API BOOL GetDefaultPrinter(char *buf, uint32_t *n) { const char *p = printer(); if (!buf || *n <= strlen(p)) { *n = (uint32_t)strlen(p) + 1; return 0; } strcpy(buf, p); return 1; }
