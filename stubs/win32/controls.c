/* Stand-in for Windows (renders nothing): the window procedures of the Win32 stand-in (stubs/win32).
 * DefWindowProc, and the predefined classes' procedures (BUTTON, EDIT, STATIC, LISTBOX, COMBOBOX, SCROLLBAR,
 * ToolbarWindow32, msctls_statusbar32, SysListView32, SysHeader32, ComboBoxEx32, ...). The VCL's windows have
 * their own class names ("TButton.NNN") and reach these procedures through CallWindowProc, so each procedure
 * keeps its state per window handle (Wnd.ctl), made on first use. They keep what the VCL reads back. */
#include "standin.h"

extern BOOL DestroyWindow(uint32_t);
extern BOOL ShowWindow(uint32_t, int32_t);
extern uint32_t BeginPaint(uint32_t, PAINTSTRUCT *);
extern BOOL EndPaint(uint32_t, const PAINTSTRUCT *);
extern int32_t FillRect(uint32_t, const RECT *, uint32_t);
extern BOOL SetWindowPos(uint32_t, uint32_t, int32_t, int32_t, int32_t, int32_t, uint32_t);
extern uint32_t SelectObject(uint32_t, uint32_t);
extern BOOL OpenClipboard(uint32_t); extern BOOL CloseClipboard(void); extern BOOL EmptyClipboard(void);
extern int32_t SetClipboardData(uint32_t, int32_t); extern int32_t GetClipboardData(uint32_t);
extern int32_t GlobalAlloc(uint32_t, uint32_t); extern void *GlobalLock(int32_t); extern BOOL GlobalUnlock(int32_t);
extern BOOL PostMessage(uint32_t, uint32_t, int32_t, int32_t);

#define MAKELONG(a, b) ((int32_t)(((uint32_t)(a) & 0xFFFF) | ((uint32_t)(b) << 16)))

void notify_parent_command(Wnd *w, int code)
{
    uint32_t p = (w->style & 0x40000000) ? w->parent : 0;
    if (p) send_msg(p, 0x111 /*WM_COMMAND*/, MAKELONG(w->id, code), (int32_t)w->h);
}
int32_t notify_parent(Wnd *w, NMHDR *nm)
{
    uint32_t p = (w->style & 0x40000000) ? w->parent : w->owner;
    nm->hwndFrom = w->h; nm->idFrom = w->id;
    return p ? send_msg(p, 0x4E /*WM_NOTIFY*/, w->id, P32(nm)) : 0;
}

/* ================= DefWindowProc ================= */
API int32_t DefWindowProc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h);
    if (!w) return 0;
    switch (m) {
    case 0x81: return 1;                                           /* WM_NCCREATE */
    case 0x83: {                                                   /* WM_NCCALCSIZE */
        RECT ins, *r = PTR(lp); if (!r) return 0;
        nc_insets(w->style, w->exstyle, w->menu != 0, &ins);
        r->left += ins.left; r->top += ins.top; r->right -= ins.right; r->bottom -= ins.bottom;
        if (r->right < r->left) r->right = r->left;
        if (r->bottom < r->top) r->bottom = r->top;
        return 0;
    }
    case 0x0C: wnd_set_text(w, PTR(lp)); return 1;                 /* WM_SETTEXT */
    case 0x0D: {                                                   /* WM_GETTEXT */
        char *buf = PTR(lp); if (!buf || wp <= 0) return 0;
        int n = (int)strlen(w->text); if (n > wp - 1) n = wp - 1;
        memcpy(buf, w->text, n); buf[n] = 0; return n;
    }
    case 0x0E: return (int32_t)strlen(w->text);                    /* WM_GETTEXTLENGTH */
    case 0x0F: { PAINTSTRUCT ps; BeginPaint(h, &ps); EndPaint(h, &ps); return 0; }
    case 0x14:                                                     /* WM_ERASEBKGND */
        if (w->cls->hbrBackground) { RECT r; client_rect(w, &r); FillRect((uint32_t)wp, &r, w->cls->hbrBackground); return 1; }
        return 0;
    case 0x84: return 1;                                           /* WM_NCHITTEST: HTCLIENT */
    case 0x10: DestroyWindow(h); return 0;                         /* WM_CLOSE */
    case 0x11: case 0x16: return 1;                                /* WM_QUERYENDSESSION, WM_QUERYOPEN */
    case 0x13: return 1;
    case 0x47: {                                                   /* WM_WINDOWPOSCHANGED */
        WINDOWPOS *p = PTR(lp); if (!p) return 0;
        if (!(p->flags & 0x2)) send_msg(h, 0x03, 0, MAKELONG(w->rc.left + w->ins.left, w->rc.top + w->ins.top));
        if (!(p->flags & 0x1) && W(h)) {
            RECT cr; client_rect(w, &cr);
            send_msg(h, 0x05, (w->style & 0x01000000) ? 2 : (w->style & 0x20000000) ? 1 : 0, MAKELONG(cr.right, cr.bottom));
        }
        return 0;
    }
    case 0x21: return 1;                                           /* WM_MOUSEACTIVATE */
    case 0x86: return 1;                                           /* WM_NCACTIVATE */
    case 0x30: w->font = (uint32_t)wp; return 0;                   /* WM_SETFONT */
    case 0x31: return (int32_t)w->font;                            /* WM_GETFONT */
    case 0x80: { uint32_t o = wp ? w->icon_big : w->icon_small; if (wp) w->icon_big = lp; else w->icon_small = lp; return (int32_t)o; }
    case 0x7F: return (int32_t)(wp ? w->icon_big : w->icon_small);
    case 0x112:                                                    /* WM_SYSCOMMAND */
        switch (wp & 0xFFF0) {
        case 0xF060: send_msg(h, 0x10, 0, 0); break;
        case 0xF020: ShowWindow(h, 6); break;
        case 0xF030: ShowWindow(h, 3); break;
        case 0xF120: ShowWindow(h, 9); break;
        }
        return 0;
    case 0x55: return 1;                                           /* WM_NOTIFYFORMAT: NFR_ANSI */
    case 0x20A: case 0x20E: case 0x7B:                             /* mouse wheel, context menu: to the parent */
        if ((w->style & 0x40000000) && W(w->parent)) return send_msg(w->parent, m, wp, lp);
        return 0;
    case 0x132: case 0x133: case 0x134: case 0x135: case 0x136: case 0x138:
        return (int32_t)sys_color_brush(m == 0x133 || m == 0x134 ? 5 : 15);
    }
    return 0;
}
API int32_t DefFrameProc(uint32_t h, uint32_t c, uint32_t m, int32_t wp, int32_t lp) { (void)c; return DefWindowProc(h, m, wp, lp); }
API int32_t DefMDIChildProc(uint32_t h, uint32_t m, int32_t wp, int32_t lp) { return DefWindowProc(h, m, wp, lp); }
API int32_t CallWindowProc(uintptr_t proc, uint32_t h, uint32_t m, int32_t wp, int32_t lp) { return call_proc(proc, h, m, wp, lp); }

/* ================= control state ================= */
enum { C_BUTTON = 1, C_EDIT, C_STATIC, C_LISTBOX, C_COMBOBOX, C_SCROLLBAR, C_TOOLBAR, C_STATUS, C_LISTVIEW, C_HEADER,
       C_COMBOEX, C_MDICLIENT, C_OTHER };

typedef struct { int n, cap; char **s; int32_t *data; uint8_t *sel; } List;
static void list_insert(List *l, int at, const char *s, int32_t data)
{
    if (l->n == l->cap) {
        l->cap = l->cap ? l->cap * 2 : 16;
        l->s = realloc(l->s, l->cap * sizeof *l->s); l->data = realloc(l->data, l->cap * sizeof *l->data); l->sel = realloc(l->sel, l->cap);
    }
    if (at < 0 || at > l->n) at = l->n;
    memmove(l->s + at + 1, l->s + at, (l->n - at) * sizeof *l->s);
    memmove(l->data + at + 1, l->data + at, (l->n - at) * sizeof *l->data);
    memmove(l->sel + at + 1, l->sel + at, l->n - at);
    l->s[at] = xstrdup(s); l->data[at] = data; l->sel[at] = 0; l->n++;
}
static void list_delete(List *l, int at)
{
    if (at < 0 || at >= l->n) return;
    free(l->s[at]);
    memmove(l->s + at, l->s + at + 1, (l->n - at - 1) * sizeof *l->s);
    memmove(l->data + at, l->data + at + 1, (l->n - at - 1) * sizeof *l->data);
    memmove(l->sel + at, l->sel + at + 1, l->n - at - 1);
    l->n--;
}
static void list_clear(List *l) { while (l->n) list_delete(l, l->n - 1); }
static int list_find(List *l, int start, const char *s, int exact)
{
    if (!s) return -1;
    size_t n = strlen(s);
    for (int k = 0; k < l->n; k++) {
        int i = (start + 1 + k) % l->n; if (start < 0) i = k;
        if (exact ? !strcasecmp(l->s[i], s) : !strncasecmp(l->s[i], s, n)) return i;
    }
    return -1;
}

typedef struct { int check, state; } Button;
typedef struct { int ss, se, modified, limit; char pw; } Edit;
typedef struct { List l; int cur, top, itemh, dropped, droppedw; int ss, se; uint32_t edit; int limit; int ext; } Combo;
typedef struct { SCROLLINFO si; } Scroll;

static void *ctl(Wnd *w, int kind, size_t size)
{
    if (!w->ctl) { w->ctl = calloc(1, size); w->ctl_kind = kind; }
    return w->ctl;
}
static int32_t str_result_copy(const char *s, int32_t lp, int32_t max)
{
    char *buf = PTR(lp); if (!buf) return (int32_t)strlen(s);
    int n = (int)strlen(s); if (max >= 0 && n > max - 1) n = max > 0 ? max - 1 : 0;
    memcpy(buf, s, n); buf[n] = 0; return n;
}

/* ---- BUTTON ---- */
static int32_t button_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h); if (!w) return 0;
    Button *b = ctl(w, C_BUTTON, sizeof(Button));
    int type = w->style & 0xF;
    switch (m) {
    case 0xF0: return b->check;                                   /* BM_GETCHECK */
    case 0xF1: b->check = wp; return 0;                           /* BM_SETCHECK */
    case 0xF2: return b->check | b->state;                        /* BM_GETSTATE */
    case 0xF3: b->state = wp ? 4 : 0; return 0;                   /* BM_SETSTATE */
    case 0xF4: w->style = (w->style & ~0xFFFFu) | (wp & 0xFFFF); return 0;  /* BM_SETSTYLE */
    case 0xF5: case 0x202: case 0x101:                            /* BM_CLICK, WM_LBUTTONUP, WM_KEYUP(space) */
        if (m == 0x101 && wp != 32) break;
        if (m == 0x202 && !b->state) break;
        b->state = 0;
        if (w->style & 0x08000000) return 0;
        if (type == 3) b->check = !b->check;                      /* BS_AUTOCHECKBOX */
        else if (type == 6) b->check = (b->check + 1) % 3;        /* BS_AUTO3STATE */
        else if (type == 9) {                                     /* BS_AUTORADIOBUTTON */
            Wnd *par = W(w->parent);
            for (uint32_t k = par ? par->first_child : 0; k; k = W(k)->next)
                if (k != h && W(k)->ctl_kind == C_BUTTON && (W(k)->style & 0xF) == 9) ((Button *)W(k)->ctl)->check = 0;
            b->check = 1;
        }
        notify_parent_command(w, 0 /*BN_CLICKED*/);
        return 0;
    case 0x201: b->state = 4; return 0;                           /* WM_LBUTTONDOWN */
    case 0x87: return type == 1 ? 0x10 | 0x2000 : 0x2000 | 0x40;  /* WM_GETDLGCODE */
    }
    return DefWindowProc(h, m, wp, lp);
}

/* ---- EDIT ---- */
static void edit_replace(Wnd *w, Edit *e, const char *ins)
{
    int len = (int)strlen(w->text);
    int a = e->ss < e->se ? e->ss : e->se, b = e->ss < e->se ? e->se : e->ss;
    if (a < 0) a = 0; if (b > len) b = len; if (a > len) a = len;
    int il = (int)strlen(ins);
    if (e->limit > 0 && len - (b - a) + il > e->limit) il = e->limit - (len - (b - a)); if (il < 0) il = 0;
    char *t = malloc(len - (b - a) + il + 1);
    memcpy(t, w->text, a); memcpy(t + a, ins, il); memcpy(t + a + il, w->text + b, len - b); t[len - (b - a) + il] = 0;
    free(w->text); w->text = t;
    e->ss = e->se = a + il; e->modified = 1;
    invalidate(w, NULL, 1);
    notify_parent_command(w, 0x400 /*EN_UPDATE*/);
    notify_parent_command(w, 0x300 /*EN_CHANGE*/);
}
static void clip_set_text(const char *s, int n)
{
    int32_t hm = GlobalAlloc(2, n + 1); char *p = GlobalLock(hm); memcpy(p, s, n); p[n] = 0; GlobalUnlock(hm);
    OpenClipboard(0); EmptyClipboard(); SetClipboardData(1, hm); CloseClipboard();
}
static int32_t edit_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h); if (!w) return 0;
    Edit *e = ctl(w, C_EDIT, sizeof(Edit));
    int len = (int)strlen(w->text);
    int a = e->ss < e->se ? e->ss : e->se, b = e->ss < e->se ? e->se : e->ss;
    switch (m) {
    case 0xB0:                                                    /* EM_GETSEL */
        if (wp) *(int32_t *)PTR(wp) = a;
        if (lp) *(int32_t *)PTR(lp) = b;
        return MAKELONG(a, b);
    case 0xB1:                                                    /* EM_SETSEL */
        e->ss = wp < 0 ? 0 : wp > len ? len : wp; e->se = lp < 0 || lp > len ? len : lp;
        if (wp == -1) e->ss = e->se = len;
        return 0;
    case 0xC2: if (lp) edit_replace(w, e, PTR(lp)); return 0;     /* EM_REPLACESEL */
    case 0xB8: return e->modified;                                /* EM_GETMODIFY */
    case 0xB9: e->modified = wp != 0; return 0;                   /* EM_SETMODIFY */
    case 0xC5: e->limit = wp; return 0;                           /* EM_LIMITTEXT */
    case 0xD5: return e->limit ? e->limit : 0x7FFFFFFE;           /* EM_GETLIMITTEXT */
    case 0xCF: if (wp) w->style |= 0x800; else w->style &= ~0x800u; return 1;  /* EM_SETREADONLY */
    case 0xCC: e->pw = (char)wp; return 0;                        /* EM_SETPASSWORDCHAR */
    case 0xD2: return (unsigned char)e->pw;                       /* EM_GETPASSWORDCHAR */
    case 0xD3: case 0xCD: case 0xB7: case 0xB6: case 0xBD: return 0;  /* margins, undo buffer, caret, scroll */
    case 0xC6: return 0;                                          /* EM_CANUNDO */
    case 0xC7: case 0x304: return 0;                              /* EM_UNDO, WM_UNDO */
    case 0xCE: return 0;                                          /* EM_GETFIRSTVISIBLELINE */
    case 0xBA: { int n = 1; for (const char *p = w->text; *p; p++) if (*p == '\n') n++; return n; }  /* EM_GETLINECOUNT */
    case 0xBB: {                                                  /* EM_LINEINDEX */
        int line = wp < 0 ? 0 : wp, i = 0;
        for (int l = 0; l < line; l++) { const char *nl = strchr(w->text + i, '\n'); if (!nl) return -1; i = (int)(nl - w->text) + 1; }
        return i;
    }
    case 0xC9: { int n = 0; int at = wp < 0 ? a : wp; for (int i = 0; i < at && w->text[i]; i++) if (w->text[i] == '\n') n++; return n; }
    case 0xC1: return len;                                        /* EM_LINELENGTH (single line) */
    case 0xC4: {                                                  /* EM_GETLINE */
        char *buf = PTR(lp); if (!buf) return 0;
        int maxc = *(uint16_t *)buf, i = 0;
        for (int l = 0; l < wp; l++) { const char *nl = strchr(w->text + i, '\n'); if (!nl) return 0; i = (int)(nl - w->text) + 1; }
        int n = 0; while (w->text[i + n] && w->text[i + n] != '\n' && w->text[i + n] != '\r' && n < maxc) n++;
        memcpy(buf, w->text + i, n); return n;
    }
    case 0x0C: {                                                  /* WM_SETTEXT */
        const char *s = PTR(lp) ? PTR(lp) : "";
        wnd_set_text(w, s);
        e->ss = e->se = 0; e->modified = 0;
        invalidate(w, NULL, 1);
        notify_parent_command(w, 0x400); notify_parent_command(w, 0x300);
        return 1;
    }
    case 0x102:                                                   /* WM_CHAR */
        if (w->style & 0x800) return 0;
        if (wp == 8) { if (a == b && a > 0) e->ss = a - 1; if (e->ss != e->se || a != b) edit_replace(w, e, ""); return 0; }
        if (wp == 13 && !(w->style & 0x4)) return 0;
        if (wp < 32 && wp != 13) return 0;
        if ((w->style & 0x2000) && (wp < '0' || wp > '9')) return 0;   /* ES_NUMBER */
        { char c[5] = {0}; int u = wp & 0xFFFF;
          if (u < 0x80) c[0] = (char)u; else if (u < 0x800) { c[0] = 0xC0 | (u >> 6); c[1] = 0x80 | (u & 63); }
          else { c[0] = 0xE0 | (u >> 12); c[1] = 0x80 | ((u >> 6) & 63); c[2] = 0x80 | (u & 63); }
          if (wp == 13) strcpy(c, "\r\n");
          edit_replace(w, e, c); }
        return 0;
    case 0x100:                                                   /* WM_KEYDOWN */
        if (wp == 0x2E && !(w->style & 0x800)) { if (a == b && b < len) e->se = b + 1; edit_replace(w, e, ""); }
        else if (wp == 0x25) { e->ss = e->se = a > 0 ? a - 1 : 0; }
        else if (wp == 0x27) { e->ss = e->se = b < len ? b + 1 : len; }
        else if (wp == 0x24) e->ss = e->se = 0;
        else if (wp == 0x23) e->ss = e->se = len;
        return 0;
    case 0x300: case 0x301:                                       /* WM_CUT, WM_COPY */
        if (b > a) clip_set_text(w->text + a, b - a);
        if (m == 0x300 && !(w->style & 0x800)) edit_replace(w, e, "");
        return 0;
    case 0x302: {                                                 /* WM_PASTE */
        if (w->style & 0x800) return 0;
        int32_t hm = GetClipboardData(1); char *p = hm ? GlobalLock(hm) : NULL;
        if (p) { edit_replace(w, e, p); GlobalUnlock(hm); }
        return 0;
    }
    case 0x303: if (!(w->style & 0x800)) edit_replace(w, e, ""); return 0;   /* WM_CLEAR */
    case 0x87: return 0x1 | 0x2 | 0x8 | 0x80;                     /* WM_GETDLGCODE */
    }
    return DefWindowProc(h, m, wp, lp);
}

static int32_t static_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    if (m == 0x0C) { Wnd *w = W(h); if (w) invalidate(w, NULL, 1); }
    if (m == 0x172 || m == 0x170) { Wnd *w = W(h); if (!w) return 0; uint32_t o = w->icon_big; w->icon_big = lp ? lp : wp; return (int32_t)o; }  /* STM_SETIMAGE/ICON */
    return DefWindowProc(h, m, wp, lp);
}
static int32_t scrollbar_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h); if (!w) return 0;
    Scroll *s = ctl(w, C_SCROLLBAR, sizeof(Scroll));
    switch (m) {
    case 0xE0: { int o = s->si.nPos; s->si.nPos = wp; return o; }
    case 0xE1: return s->si.nPos;
    case 0xE2: case 0xE6: s->si.nMin = wp; s->si.nMax = lp; return 0;
    case 0xE3: if (wp) *(int32_t *)PTR(wp) = s->si.nMin; if (lp) *(int32_t *)PTR(lp) = s->si.nMax; return 0;
    case 0xE9: { SCROLLINFO *si = PTR(lp); if (si->fMask & 1) { s->si.nMin = si->nMin; s->si.nMax = si->nMax; }
                 if (si->fMask & 2) s->si.nPage = si->nPage; if (si->fMask & 4) s->si.nPos = si->nPos; return s->si.nPos; }
    case 0xEA: { SCROLLINFO *si = PTR(lp); if (si->fMask & 1) { si->nMin = s->si.nMin; si->nMax = s->si.nMax; }
                 if (si->fMask & 2) si->nPage = s->si.nPage; if (si->fMask & 4) si->nPos = s->si.nPos;
                 if (si->fMask & 0x10) si->nTrackPos = s->si.nPos; return 1; }
    }
    return DefWindowProc(h, m, wp, lp);
}

/* ---- LISTBOX ---- */
static int32_t listbox_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h); if (!w) return 0;
    Combo *c = ctl(w, C_LISTBOX, sizeof(Combo));
    if (!c->itemh) { c->itemh = 13; c->cur = -1; }
    int multi = (w->style & 0x0808) != 0;       /* LBS_MULTIPLESEL | LBS_EXTENDEDSEL */
    int hasstr = !(w->style & 0x30) || (w->style & 0x40);
    switch (m) {
    case 0x180: list_insert(&c->l, -1, hasstr ? PTR(lp) : "", hasstr ? 0 : lp); return c->l.n - 1;
    case 0x181: list_insert(&c->l, wp, hasstr ? PTR(lp) : "", hasstr ? 0 : lp); return wp < 0 || wp >= c->l.n ? c->l.n - 1 : wp;
    case 0x182: list_delete(&c->l, wp); if (c->cur >= c->l.n) c->cur = -1; return c->l.n;
    case 0x184: list_clear(&c->l); c->cur = -1; c->top = 0; return 0;
    case 0x185: if (lp == -1) { for (int i = 0; i < c->l.n; i++) c->l.sel[i] = wp != 0; } else if (lp >= 0 && lp < c->l.n) c->l.sel[lp] = wp != 0; return 0;
    case 0x186: if (wp < -1 || wp >= c->l.n) { c->cur = -1; return -1; } c->cur = wp; return wp;
    case 0x187: return wp >= 0 && wp < c->l.n ? (multi ? c->l.sel[wp] : wp == c->cur) : -1;
    case 0x188: return c->cur;
    case 0x189: return wp >= 0 && wp < c->l.n ? str_result_copy(c->l.s[wp], lp, -1) : -1;
    case 0x18A: return wp >= 0 && wp < c->l.n ? (int32_t)strlen(c->l.s[wp]) : -1;
    case 0x18B: return c->l.n;
    case 0x18C: { int i = list_find(&c->l, wp, PTR(lp), 0); if (i >= 0) c->cur = i; return i; }
    case 0x18E: return c->top;
    case 0x197: c->top = wp; return 0;
    case 0x18F: return list_find(&c->l, wp, PTR(lp), 0);
    case 0x1A2: return list_find(&c->l, wp, PTR(lp), 1);
    case 0x190: { int n = 0; for (int i = 0; i < c->l.n; i++) n += c->l.sel[i]; return n; }
    case 0x191: { int n = 0; int32_t *out = PTR(lp); for (int i = 0; i < c->l.n && n < wp; i++) if (c->l.sel[i]) out[n++] = i; return n; }
    case 0x199: return wp >= 0 && wp < c->l.n ? c->l.data[wp] : -1;
    case 0x19A: if (wp >= 0 && wp < c->l.n) c->l.data[wp] = lp; return 0;
    case 0x1A0: c->itemh = lp & 0xFFFF; return 0;
    case 0x1A1: return c->itemh;
    case 0x198: { RECT *r = PTR(lp); RECT cr; client_rect(w, &cr); r->left = 0; r->right = cr.right;
                  r->top = (wp - c->top) * c->itemh; r->bottom = r->top + c->itemh; return 0; }
    case 0x19F: return c->cur;        /* LB_GETCARETINDEX */
    case 0x19E: c->cur = wp; return 0;
    case 0x1A7: return 0;             /* LB_SETCOUNT */
    case 0x1A9: { int y = (int16_t)(lp >> 16); int i = c->top + y / (c->itemh ? c->itemh : 13); return i < c->l.n ? i : 0x10000 | (c->l.n ? c->l.n - 1 : 0); }
    case 0x193: case 0x194: case 0x195: case 0x196: return 0;
    case 0x87: return 0x1 | 0x4;
    }
    return DefWindowProc(h, m, wp, lp);
}

/* ---- COMBOBOX ---- */
static void combo_set_cur(Wnd *w, Combo *c, int i)
{
    c->cur = i >= 0 && i < c->l.n ? i : -1;
    wnd_set_text(w, c->cur >= 0 ? c->l.s[c->cur] : "");
    if (c->edit && W(c->edit)) wnd_set_text(W(c->edit), w->text);
}
static int32_t combo_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h); if (!w) return 0;
    Combo *c = ctl(w, C_COMBOBOX, sizeof(Combo));
    if (!c->itemh) { c->itemh = 13; c->cur = -1; }
    int hasstr = !(w->style & 0x30) || (w->style & 0x200);
    switch (m) {
    case 0x140: { int n = (int)strlen(w->text); int a = c->ss < 0 ? 0 : c->ss > n ? n : c->ss, b = c->se < 0 || c->se > n ? n : c->se;
                  if (wp) *(int32_t *)PTR(wp) = a; if (lp) *(int32_t *)PTR(lp) = b; return MAKELONG(a, b); }
    case 0x141: c->limit = wp; return 1;
    case 0x142: c->ss = (int16_t)(lp & 0xFFFF); c->se = (int16_t)(lp >> 16); return 1;
    case 0x143: list_insert(&c->l, -1, hasstr ? PTR(lp) : "", hasstr ? 0 : lp); return c->l.n - 1;
    case 0x14A: list_insert(&c->l, wp, hasstr ? PTR(lp) : "", hasstr ? 0 : lp); return wp < 0 || wp >= c->l.n ? c->l.n - 1 : wp;
    case 0x144: list_delete(&c->l, wp); if (c->cur == wp) c->cur = -1; else if (c->cur > wp) c->cur--; return c->l.n;
    case 0x146: return c->l.n;
    case 0x147: return c->cur;
    case 0x148: return wp >= 0 && wp < c->l.n ? str_result_copy(c->l.s[wp], lp, -1) : -1;
    case 0x149: return wp >= 0 && wp < c->l.n ? (int32_t)strlen(c->l.s[wp]) : -1;
    case 0x14B: list_clear(&c->l); c->cur = -1; if ((w->style & 3) == 3) wnd_set_text(w, ""); return 0;
    case 0x14C: return list_find(&c->l, wp, PTR(lp), 0);
    case 0x158: return list_find(&c->l, wp, PTR(lp), 1);
    case 0x14D: { int i = list_find(&c->l, wp, PTR(lp), 0); if (i >= 0) combo_set_cur(w, c, i); return i; }
    case 0x14E: combo_set_cur(w, c, wp); return c->cur;
    case 0x14F:
        if (!!wp != c->dropped) { c->dropped = !!wp; notify_parent_command(w, wp ? 7 /*CBN_DROPDOWN*/ : 8 /*CBN_CLOSEUP*/); }
        return 1;
    case 0x157: return c->dropped;
    case 0x150: return wp >= 0 && wp < c->l.n ? c->l.data[wp] : -1;
    case 0x151: if (wp >= 0 && wp < c->l.n) c->l.data[wp] = lp; return 0;
    case 0x152: { RECT *r = PTR(lp); RECT wr; extern BOOL GetWindowRect(uint32_t, RECT *); GetWindowRect(h, &wr);
                  r->left = wr.left; r->top = wr.bottom; r->right = wr.right; r->bottom = wr.bottom + 8 * c->itemh; return 1; }
    case 0x153: c->itemh = lp; return 0;
    case 0x154: return wp == -1 ? c->itemh + 6 : c->itemh;
    case 0x155: c->ext = wp; return 0;
    case 0x156: return c->ext;
    case 0x15F: return c->droppedw ? c->droppedw : w->rc.right - w->rc.left;
    case 0x160: c->droppedw = wp; return wp;
    case 0x15B: return 0;                                         /* CB_GETTOPINDEX */
    case 0x15C: return 0;
    case 0x0C: wnd_set_text(w, PTR(lp) ? PTR(lp) : ""); if (c->edit && W(c->edit)) wnd_set_text(W(c->edit), w->text); return 1;
    case 0x0D: if (c->edit && W(c->edit)) wnd_set_text(w, W(c->edit)->text); break;
    case 0x0E: if (c->edit && W(c->edit)) wnd_set_text(w, W(c->edit)->text); break;
    case 0x87: return 0x1 | 0x4;
    }
    return DefWindowProc(h, m, wp, lp);
}

/* ---- ComboBoxEx32 ---- */
typedef struct {   /* tagCOMBOBOXEXITEM: 40 bytes */
    uint32_t mask; int32_t iItem; char *pszText; int32_t cchTextMax, iImage, iSelectedImage, iOverlay, iIndent, lParam;
} CBEXITEM;
typedef struct { Combo c; uint32_t combo, edit; int32_t iml; uint32_t exstyle; int32_t *img; } ComboEx;
static int32_t comboex_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h); if (!w) return 0;
    ComboEx *x = ctl(w, C_COMBOEX, sizeof(ComboEx));
    if (!x->combo) {
        x->c.cur = -1;
        uint32_t st = 0x40000000 | 0x10000000 | (w->style & 0x3);
        x->combo = create_window(0, "ComboBox", "", st, 0, 0, w->rc.right - w->rc.left, w->rc.bottom - w->rc.top, h, 0, 0, 0);
        if ((w->style & 3) == 2 && x->combo) {   /* CBS_DROPDOWN: an edit inside the combo box */
            x->edit = create_window(0, "Edit", "", 0x40000000 | 0x10000000, 0, 0, 10, 10, x->combo, 1001, 0, 0);
            Wnd *cw = W(x->combo); if (cw) ((Combo *)ctl(cw, C_COMBOBOX, sizeof(Combo)))->edit = x->edit;
        }
    }
    Wnd *cw = W(x->combo);
    switch (m) {
    case 0x401: case 0x40B: {                                     /* CBEM_INSERTITEMA / W */
        CBEXITEM *it = PTR(lp); if (!it) return -1;
        int at = it->iItem < 0 || it->iItem > x->c.l.n ? x->c.l.n : it->iItem;
        const char *t = (it->mask & 1) && it->pszText && (intptr_t)it->pszText != -1 ? it->pszText : "";
        if (cw) combo_proc(x->combo, 0x14A, at, P32(t));
        list_insert(&x->c.l, at, t, (it->mask & 0x20) ? it->lParam : 0);
        return at;
    }
    case 0x405: case 0x40C: {                                     /* CBEM_SETITEM */
        CBEXITEM *it = PTR(lp); if (!it) return 0;
        int i = it->iItem; if (i == -1) i = x->c.cur; if (i < 0 || i >= x->c.l.n) return 0;
        if ((it->mask & 1) && it->pszText && (intptr_t)it->pszText != -1) {
            free(x->c.l.s[i]); x->c.l.s[i] = xstrdup(it->pszText);
            if (cw) { Combo *cc = cw->ctl; if (cc && i < cc->l.n) { free(cc->l.s[i]); cc->l.s[i] = xstrdup(it->pszText); } }
        }
        if (it->mask & 0x20) x->c.l.data[i] = it->lParam;
        return 1;
    }
    case 0x404: case 0x40D: {                                     /* CBEM_GETITEM */
        CBEXITEM *it = PTR(lp); if (!it) return 0;
        int i = it->iItem; if (i == -1) i = cw && cw->ctl ? ((Combo *)cw->ctl)->cur : -1;
        if (i < 0 || i >= x->c.l.n) return 0;
        if ((it->mask & 1) && it->pszText && it->cchTextMax > 0) snprintf(it->pszText, it->cchTextMax, "%s", x->c.l.s[i]);
        if (it->mask & 0x20) it->lParam = x->c.l.data[i];
        return 1;
    }
    case 0x144: if (cw) combo_proc(x->combo, m, wp, lp); list_delete(&x->c.l, wp); return x->c.l.n;   /* CBEM_DELETEITEM */
    case 0x402: { int32_t o = x->iml; x->iml = lp; return o; }    /* CBEM_SETIMAGELIST */
    case 0x403: return x->iml;
    case 0x406: return (int32_t)x->combo;                         /* CBEM_GETCOMBOCONTROL */
    case 0x407: return (int32_t)x->edit;                          /* CBEM_GETEDITCONTROL */
    case 0x408: case 0x40E: { uint32_t o = x->exstyle; x->exstyle = wp ? (x->exstyle & ~(uint32_t)wp) | (lp & wp) : (uint32_t)lp; return (int32_t)o; }
    case 0x409: return (int32_t)x->exstyle;
    case 0x40A: return 0;                                         /* CBEM_HASEDITCHANGED */
    case 0x14B: if (cw) combo_proc(x->combo, m, wp, lp); list_clear(&x->c.l); return 0;
    case 0x0C: case 0x0D: case 0x0E: if (cw) { int32_t r = combo_proc(x->combo, m, wp, lp); if (m == 0x0C) wnd_set_text(w, cw->text); return r; } break;
    }
    if (m >= 0x140 && m <= 0x165 && cw) return combo_proc(x->combo, m, wp, lp);
    if (m == 0x05 && cw) SetWindowPos(x->combo, 0, 0, 0, (int16_t)(lp & 0xFFFF), w->rc.bottom - w->rc.top, 0x4 | 0x10 | 0x2);
    return DefWindowProc(h, m, wp, lp);
}

/* ---- ToolbarWindow32 ---- */
typedef struct { int32_t iBitmap, idCommand; uint8_t fsState, fsStyle, r1, r2; int32_t dwData, iString; int cx; } TBB;
typedef struct {   /* TBBUTTONINFO: 40 bytes */
    uint32_t cbSize, dwMask; int32_t idCommand, iImage; uint8_t fsState, fsStyle; uint16_t cx; uint32_t lParam; char *pszText; int32_t cchText;
} TBBUTTONINFO;
typedef struct { TBB *b; int n, cap; List strings; int bw, bh, bmw, bmh, indent, rows; int32_t iml, hot_iml, dis_iml; uint32_t ex; int hot; uint32_t parent; int pressed; int maxrows; } Toolbar;

static Toolbar *tb_of(Wnd *w) { Toolbar *t = ctl(w, C_TOOLBAR, sizeof(Toolbar)); if (!t->bw) { t->bw = 23; t->bh = 22; t->bmw = 16; t->bmh = 15; t->hot = -1; t->rows = 1; t->pressed = -1; } return t; }
static int tb_index(Toolbar *t, int id) { for (int i = 0; i < t->n; i++) if (t->b[i].idCommand == id) return i; return -1; }
static int tb_rect(Wnd *w, Toolbar *t, int idx, RECT *r)
{
    RECT cr; client_rect(w, &cr);
    int x = t->indent, y = 0, rows = 1;
    int wrapable = (w->style & 0x200) != 0;
    for (int i = 0; i < t->n; i++) {
        TBB *b = &t->b[i];
        int bw = (b->fsState & 8) ? 0 : (b->fsStyle & 1) ? (b->iBitmap > 0 ? b->iBitmap : 8) : (b->cx ? b->cx : t->bw);
        if (wrapable && x > t->indent && x + bw > cr.right && cr.right > 0 && !(b->fsStyle & 1)) { x = t->indent; y += t->bh; rows++; }
        if (i == idx) { r->left = x; r->top = y; r->right = x + bw; r->bottom = y + t->bh; return 1; }
        x += bw;
        if (b->fsState & 0x20) { x = t->indent; y += t->bh + ((b->fsStyle & 1) ? 6 : 0); rows++; }
    }
    t->rows = rows;
    return 0;
}
/* as comctl32 lays out buttons with text below the bitmap: the button size grows to fit the widest string
 * (padding 7 x 6), so a size set smaller than the captions need (TB_SETBUTTONSIZE 1 x 1) still gives usable buttons */
static void tb_fit_strings(Wnd *w, Toolbar *t)
{
    int tw = 0;
    uint32_t dc = dc_for_window(w, 0);
    if (w->font) SelectObject(dc, w->font);
    TEXTMETRIC tm; text_metrics_for_dc(dc, &tm);
    for (int i = 0; i < t->n; i++)
        if (t->b[i].iString >= 0 && t->b[i].iString < t->strings.n) { int k = text_width_dc(dc, t->strings.s[t->b[i].iString], -1); if (k > tw) tw = k; }
    dc_release(dc);
    if (!tw) return;
    int cx = (tw > t->bmw ? tw : t->bmw) + 7, cy = t->bmh + 6 + tm.tmHeight;
    if (t->bw < cx) t->bw = cx;
    if (t->bh < cy) t->bh = cy;
}
/* a CHECKGROUP button checked: the others of its group (the run of CHECKGROUP buttons around it) unchecked */
static void tb_check_group(Toolbar *t, int i)
{
    for (int k = i - 1; k >= 0 && (t->b[k].fsStyle & 6) == 6; k--) t->b[k].fsState &= ~1;
    for (int k = i + 1; k < t->n && (t->b[k].fsStyle & 6) == 6; k++) t->b[k].fsState &= ~1;
    t->b[i].fsState |= 1;
}
static void tb_click(Wnd *w, Toolbar *t, int i)
{
    TBB *b = &t->b[i];
    if (!(b->fsState & 4) || (b->fsStyle & 1)) return;
    if (b->fsStyle & 2) {                                          /* TBSTYLE_CHECK / CHECKGROUP */
        if ((b->fsStyle & 4)) tb_check_group(t, i);
        else b->fsState ^= 1;
    }
    uint32_t p = t->parent ? t->parent : ((w->style & 0x40000000) ? w->parent : 0);
    if (p) send_msg(p, 0x111, MAKELONG(b->idCommand, 0), (int32_t)w->h);
}
static int32_t toolbar_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h); if (!w) return 0;
    Toolbar *t = tb_of(w);
    int i;
    switch (m) {
    case 0x41E: return 0;                                           /* TB_BUTTONSTRUCTSIZE */
    case 0x414: case 0x415: case 0x444: case 0x443: {               /* TB_ADDBUTTONS(A/W), TB_INSERTBUTTON(A/W) */
        int cnt = (m == 0x414 || m == 0x444) ? wp : 1, at = (m == 0x414 || m == 0x444) ? t->n : wp;
        const uint8_t *src = PTR(lp); if (!src) return 0;
        if (at < 0 || at > t->n) at = t->n;
        for (int k = 0; k < cnt; k++) {
            if (t->n == t->cap) { t->cap = t->cap ? t->cap * 2 : 16; t->b = realloc(t->b, t->cap * sizeof *t->b); }
            memmove(t->b + at + k + 1, t->b + at + k, (t->n - at - k) * sizeof *t->b);
            TBB *b = &t->b[at + k]; memset(b, 0, sizeof *b); memcpy(b, src + 20 * k, 20);
            t->n++;
        }
        tb_fit_strings(w, t);
        invalidate(w, NULL, 1);
        return 1;
    }
    case 0x416: if (wp < 0 || wp >= t->n) return 0; memmove(t->b + wp, t->b + wp + 1, (t->n - wp - 1) * sizeof *t->b); t->n--; invalidate(w, NULL, 1); return 1;
    case 0x417: if (wp < 0 || wp >= t->n || !lp) return 0; memcpy(PTR(lp), &t->b[wp], 20); return 1;   /* TB_GETBUTTON */
    case 0x418: return t->n;                                        /* TB_BUTTONCOUNT */
    case 0x419: return tb_index(t, wp);                             /* TB_COMMANDTOINDEX */
    case 0x41D: { RECT *r = PTR(lp); if (!r) return 0; return tb_rect(w, t, wp, r); }   /* TB_GETITEMRECT */
    case 0x433: { RECT *r = PTR(lp); i = tb_index(t, wp); if (!r || i < 0) return 0; return tb_rect(w, t, i, r); }  /* TB_GETRECT */
    case 0x41F: t->bw = lp & 0xFFFF; t->bh = (lp >> 16) & 0xFFFF; if (t->bw <= 0) t->bw = 23; if (t->bh <= 0) t->bh = 22; return 1;
    case 0x420: t->bmw = lp & 0xFFFF; t->bmh = (lp >> 16) & 0xFFFF; return 1;
    case 0x43A: return MAKELONG(t->bw, t->bh);                      /* TB_GETBUTTONSIZE */
    case 0x421: { RECT r; tb_rect(w, t, -1, &r); return 0; }        /* TB_AUTOSIZE */
    case 0x428: { RECT r; tb_rect(w, t, -1, &r); return t->rows; }  /* TB_GETROWS */
    case 0x427: return 0;                                           /* TB_SETROWS */
    case 0x42F: t->indent = wp; return 1;                           /* TB_SETINDENT */
    case 0x430: { int32_t o = t->iml; t->iml = lp; return o; }
    case 0x431: return t->iml;
    case 0x434: { int32_t o = t->hot_iml; t->hot_iml = lp; return o; }
    case 0x435: return t->hot_iml;
    case 0x436: { int32_t o = t->dis_iml; t->dis_iml = lp; return o; }
    case 0x437: return t->dis_iml;
    case 0x454: { uint32_t o = t->ex; t->ex = lp; return (int32_t)o; }
    case 0x455: return (int32_t)t->ex;
    case 0x447: return t->hot;                                      /* TB_GETHOTITEM */
    case 0x448: { int o = t->hot; t->hot = wp; return o; }
    case 0x41C: case 0x44D: {                                       /* TB_ADDSTRING */
        if (wp) return t->strings.n;   /* from a resource: none */
        const char *s = PTR(lp); if (!s) return -1;
        int first = t->strings.n;
        while (*s) { list_insert(&t->strings, -1, s, 0); s += strlen(s) + 1; }
        return first;
    }
    case 0x413: return 0;                                           /* TB_ADDBITMAP */
    case 0x42B: i = tb_index(t, wp); if (i < 0) return 0; t->b[i].iBitmap = lp; return 1;   /* TB_CHANGEBITMAP */
    case 0x42C: i = tb_index(t, wp); return i < 0 ? 0 : t->b[i].iBitmap;
    case 0x411: i = tb_index(t, wp); if (i < 0) return 0; t->b[i].fsState = lp & 0xFF; invalidate(w, NULL, 1); return 1;  /* TB_SETSTATE */
    case 0x412: i = tb_index(t, wp); return i < 0 ? -1 : t->b[i].fsState;
    case 0x401: case 0x402: case 0x403: case 0x404: case 0x405: case 0x406: {   /* ENABLE, CHECK, PRESS, HIDE, INDETERMINATE, MARK */
        static const uint8_t bit[] = { 4, 1, 2, 8, 0x10, 0x80 };
        i = tb_index(t, wp); if (i < 0) return 0;
        uint8_t b = bit[m - 0x401];
        if (lp & 0xFFFF) t->b[i].fsState |= b; else t->b[i].fsState &= ~b;
        if (b == 1 && (lp & 0xFFFF) && (t->b[i].fsStyle & 6) == 6) tb_check_group(t, i);   /* TB_CHECKBUTTON in a group */
        invalidate(w, NULL, 1);
        return 1;
    }
    case 0x409: case 0x40A: case 0x40B: case 0x40C: case 0x40D: case 0x40E: {
        static const uint8_t bit[] = { 4, 1, 2, 8, 0x10, 0x80 };
        i = tb_index(t, wp); if (i < 0) return -1;
        return (t->b[i].fsState & bit[m - 0x409]) != 0;
    }
    case 0x42A: if (wp < 0 || wp >= t->n) return 0; t->b[wp].idCommand = lp; return 1;   /* TB_SETCMDID */
    case 0x441: case 0x43F: case 0x442: case 0x440: {              /* TB_GETBUTTONINFO(A/W), TB_SETBUTTONINFO(A/W) */
        TBBUTTONINFO *bi = PTR(lp); if (!bi) return -1;
        i = (bi->dwMask & 0x80000000u) ? wp : tb_index(t, wp);
        if (i < 0 || i >= t->n) return -1;
        TBB *b = &t->b[i];
        if (m == 0x441 || m == 0x43F) {
            if (bi->dwMask & 0x20) bi->idCommand = b->idCommand;
            if (bi->dwMask & 1) bi->iImage = b->iBitmap;
            if (bi->dwMask & 4) bi->fsState = b->fsState;
            if (bi->dwMask & 8) bi->fsStyle = b->fsStyle;
            if (bi->dwMask & 0x10) bi->lParam = (uint32_t)b->dwData;
            if (bi->dwMask & 0x40) { RECT r; tb_rect(w, t, i, &r); bi->cx = (uint16_t)(r.right - r.left); }
            if ((bi->dwMask & 2) && bi->pszText && bi->cchText > 0)
                snprintf(bi->pszText, bi->cchText, "%s", b->iString >= 0 && b->iString < t->strings.n ? t->strings.s[b->iString] : "");
            return i;
        }
        if (bi->dwMask & 0x20) b->idCommand = bi->idCommand;
        if (bi->dwMask & 1) b->iBitmap = bi->iImage;
        if (bi->dwMask & 4) b->fsState = bi->fsState;
        if (bi->dwMask & 8) b->fsStyle = bi->fsStyle;
        if (bi->dwMask & 0x10) b->dwData = (int32_t)bi->lParam;
        if (bi->dwMask & 0x40) b->cx = bi->cx;
        if ((bi->dwMask & 2) && bi->pszText && (intptr_t)bi->pszText != -1) { list_insert(&t->strings, -1, bi->pszText, 0); b->iString = t->strings.n - 1; }
        invalidate(w, NULL, 1);
        return 1;
    }
    case 0x42D: case 0x44B: {                                       /* TB_GETBUTTONTEXT */
        i = tb_index(t, wp); if (i < 0) return -1;
        const char *s = t->b[i].iString >= 0 && t->b[i].iString < t->strings.n ? t->strings.s[t->b[i].iString] : "";
        if (lp) strcpy(PTR(lp), s);
        return (int32_t)strlen(s);
    }
    case 0x453: { SIZE *s = PTR(lp); RECT r = {0}; int mx = 0, my = 0; for (int k = 0; k < t->n; k++) if (tb_rect(w, t, k, &r)) { if (r.right > mx) mx = r.right; if (r.bottom > my) my = r.bottom; }
                  if (s) { s->cx = mx; s->cy = my ? my : t->bh; } return 1; }   /* TB_GETMAXSIZE */
    case 0x445: {                                                   /* TB_HITTEST */
        POINT *p = PTR(lp); if (!p) return -1;
        for (int k = 0; k < t->n; k++) { RECT r; if (tb_rect(w, t, k, &r) && p->x >= r.left && p->x < r.right && p->y >= r.top && p->y < r.bottom) return k; }
        return -1;
    }
    case 0x425: { uint32_t o = t->parent; t->parent = (uint32_t)wp; return (int32_t)o; }   /* TB_SETPARENT */
    case 0x439: return (int32_t)w->style;
    case 0x438: w->style = (uint32_t)lp; return 0;
    case 0x43C: t->maxrows = wp; return 1;
    case 0x43D: return t->maxrows;
    case 0x43B: case 0x446: case 0x457: case 0x456: case 0x423: case 0x424: case 0x41A: case 0x41B: case 0x450: case 0x451:
        return 0;
    case 0x201: {                                                   /* WM_LBUTTONDOWN */
        POINT p = { (int16_t)(lp & 0xFFFF), (int16_t)(lp >> 16) };
        t->pressed = -1;
        for (int k = 0; k < t->n; k++) { RECT r; if (tb_rect(w, t, k, &r) && p.x >= r.left && p.x < r.right && p.y >= r.top && p.y < r.bottom) t->pressed = k; }
        if (t->pressed >= 0 && (t->b[t->pressed].fsState & 4)) t->b[t->pressed].fsState |= 2;
        return 0;
    }
    case 0x202: {                                                   /* WM_LBUTTONUP */
        int k = t->pressed; t->pressed = -1;
        if (k >= 0 && k < t->n) { t->b[k].fsState &= ~2; tb_click(w, t, k); }
        return 0;
    }
    case 0x30: w->font = (uint32_t)wp; return 0;
    }
    return DefWindowProc(h, m, wp, lp);
}

/* ---- msctls_statusbar32 ---- */
typedef struct { int n; int32_t right[256]; char *text[256]; int32_t flags[256]; int simple; char *simpletext; uint32_t bk; int minh; } Status;
static int32_t status_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h); if (!w) return 0;
    Status *s = ctl(w, C_STATUS, sizeof(Status));
    if (!s->n) { s->n = 1; s->right[0] = -1; }
    int part = wp & 0xFF;
    switch (m) {
    case 0x404: {                                                   /* SB_SETPARTS */
        int32_t *a = PTR(lp); if (!a || wp <= 0 || wp > 256) return 0;
        s->n = wp; for (int i = 0; i < wp; i++) s->right[i] = a[i];
        invalidate(w, NULL, 1); return 1;
    }
    case 0x406: { int32_t *a = PTR(lp); if (a) for (int i = 0; i < s->n && i < wp; i++) a[i] = s->right[i]; return s->n; }
    case 0x401: case 0x40B: {                                       /* SB_SETTEXTA / W */
        char **slot = part == 255 ? &s->simpletext : part < 256 ? &s->text[part] : NULL; if (!slot) return 0;
        free(*slot);
        if (wp & 0x1000) { *slot = NULL; if (part < 255) s->flags[part] = (wp & 0xFF00) | 0; if (part < 255) s->text[part] = NULL; if (part < 255) s->flags[part] |= 0x10000; (void)lp; }
        else *slot = xstrdup(PTR(lp));
        if (part < 255) { s->flags[part] = wp & 0xFF00; if (wp & 0x1000) s->right[255 - 255] = s->right[0]; }
        invalidate(w, NULL, 1);
        if ((wp & 0x1000) && part < 255) {                          /* owner-drawn: WM_DRAWITEM to the parent */
            typedef struct { uint32_t CtlType, CtlID, itemID, itemAction, itemState, hwndItem, hDC; RECT rcItem; int32_t itemData; } DIS;
            DIS *d = lowalloc(sizeof *d); d->CtlType = 0; d->CtlID = w->id; d->itemID = part; d->itemAction = 1; d->hwndItem = h;
            d->hDC = dc_for_window(w, 0);
            RECT cr; client_rect(w, &cr);
            d->rcItem.left = part ? s->right[part - 1] : 0; d->rcItem.right = s->right[part] < 0 ? cr.right : s->right[part];
            d->rcItem.top = 2; d->rcItem.bottom = cr.bottom; d->itemData = lp;
            if ((w->style & 0x40000000) && w->parent) send_msg(w->parent, 0x2B, w->id, P32(d));
            dc_release(d->hDC); free(d);
        }
        return 1;
    }
    case 0x402: case 0x40D: {                                       /* SB_GETTEXTA / W */
        const char *t = part == 255 ? s->simpletext : part < 256 ? s->text[part] : NULL;
        if (!t) t = "";
        if (lp) strcpy(PTR(lp), t);
        return MAKELONG(strlen(t), part < 255 ? s->flags[part] : 0);
    }
    case 0x403: case 0x40C: {
        const char *t = part == 255 ? s->simpletext : part < 256 ? s->text[part] : NULL;
        return MAKELONG(t ? strlen(t) : 0, part < 255 ? s->flags[part] : 0);
    }
    case 0x407: { int32_t *a = PTR(lp); if (a) { a[0] = 0; a[1] = 2; a[2] = 2; } return 1; }   /* SB_GETBORDERS */
    case 0x408: s->minh = wp; return 0;
    case 0x409: s->simple = wp != 0; invalidate(w, NULL, 1); return 0;   /* SB_SIMPLE */
    case 0x40E: return s->simple;
    case 0x40A: {                                                   /* SB_GETRECT */
        RECT *r = PTR(lp); RECT cr; client_rect(w, &cr);
        if (!r || (!s->simple && (wp < 0 || wp >= s->n))) return 0;
        if (s->simple) { *r = cr; return 1; }
        r->left = wp ? s->right[wp - 1] + 2 : 0; r->right = s->right[wp] < 0 ? cr.right : s->right[wp];
        if (r->right > cr.right) r->right = cr.right;
        r->top = 2; r->bottom = cr.bottom;
        return 1;
    }
    case 0x40F: case 0x410: case 0x411: case 0x412: case 0x413: case 0x414: return 0;
    case 0x2001: { uint32_t o = s->bk; s->bk = (uint32_t)lp; return (int32_t)o; }   /* CCM_SETBKCOLOR */
    case 0x05: return 0;
    }
    return DefWindowProc(h, m, wp, lp);
}

/* ---- SysListView32 and SysHeader32 ---- */
typedef struct {   /* tagLVITEM: 48 bytes */
    uint32_t mask; int32_t iItem, iSubItem; uint32_t state, stateMask; char *pszText; int32_t cchTextMax, iImage, lParam, iIndent;
} LVITEM;
typedef struct { uint32_t mask; int32_t fmt, cx; char *pszText; int32_t cchTextMax, iSubItem, iImage, iOrder; } LVCOLUMN;  /* 40 */
typedef struct { POINT pt; uint32_t flags; int32_t iItem, iSubItem; } LVHITTESTINFO;
typedef struct { uint32_t flags; char *psz; int32_t lParam; POINT pt; uint32_t vk; } LVFINDINFO;
typedef struct { NMHDR hdr; int32_t iItem, iSubItem; uint32_t uNewState, uOldState, uChanged; POINT ptAction; int32_t lParam; } NMLISTVIEW;
typedef struct { uint32_t Mask; int32_t cxy, pszText; uint32_t hbm; int32_t cchTextMax, fmt, lParam, iImage, iOrder; } HDITEM;

typedef struct { char **sub; int nsub; uint32_t state; int32_t image, lparam, indent; } LVRow;
typedef struct { char *text; int32_t fmt, cx, image, order; } LVCol;
typedef struct { LVRow *r; int n, cap; LVCol *c; int nc, capc; int32_t iml[3]; uint32_t ex, bk, tx, tbk; int top, mark, hot;
                 uint32_t header; uint32_t cbmask; } ListView;

static ListView *lv_of(Wnd *w) { ListView *l = ctl(w, C_LISTVIEW, sizeof(ListView)); if (!l->cap && !l->n) { l->mark = -1; l->hot = -1; l->bk = 0xFFFFFFFF; } return l; }
static int lv_itemh(void) { return 17; }
static int lv_headh(Wnd *w) { return ((w->style & 3) == 1 && !(w->style & 0x4000)) ? 20 : 0; }   /* LVS_REPORT, !LVS_NOCOLUMNHEADER */
static void lv_notify(Wnd *w, int code, int item, uint32_t news, uint32_t olds, uint32_t changed, int32_t lparam, int *result)
{
    NMLISTVIEW *nm = lowalloc(sizeof *nm);
    nm->hdr.code = code; nm->iItem = item; nm->iSubItem = 0; nm->uNewState = news; nm->uOldState = olds; nm->uChanged = changed; nm->lParam = lparam;
    int r = notify_parent(w, &nm->hdr);
    if (result) *result = r;
    free(nm);
}
/* the text of row i's column sub; a callback text (LPSTR_TEXTCALLBACK, kept as NULL) is asked of the owner
   (LVN_GETDISPINFOA) */
static const char *lv_item_text(Wnd *w, ListView *l, int i, int sub)
{
    static char text[260];
    LVRow *r = &l->r[i];
    if (sub < r->nsub && r->sub[sub]) return r->sub[sub];
    struct { NMHDR hdr; LVITEM item; } *nm = lowalloc(sizeof *nm + sizeof text);
    memset(nm, 0, sizeof *nm + sizeof text);
    nm->hdr.code = -150; nm->item.mask = 1; nm->item.iItem = i; nm->item.iSubItem = sub; nm->item.lParam = r->lparam;
    nm->item.pszText = (char *)(nm + 1); nm->item.cchTextMax = sizeof text;
    notify_parent(w, &nm->hdr);
    snprintf(text, sizeof text, "%s", (char *)(nm + 1));
    free(nm);
    return text;
}
static void lv_set_text(LVRow *r, int sub, const char *s)
{
    if (sub >= r->nsub) { r->sub = realloc(r->sub, (sub + 1) * sizeof *r->sub); for (int k = r->nsub; k <= sub; k++) r->sub[k] = NULL; r->nsub = sub + 1; }
    free(r->sub[sub]); r->sub[sub] = (intptr_t)s == -1 ? NULL : xstrdup(s);
}
static void lv_set_state(Wnd *w, ListView *l, int i, uint32_t state, uint32_t mask)
{
    if (i < 0 || i >= l->n) return;
    uint32_t olds = l->r[i].state, news = (olds & ~mask) | (state & mask);
    if (news == olds) return;
    int veto = 0;
    lv_notify(w, -100 /*LVN_ITEMCHANGING*/, i, news, olds, 8 /*LVIF_STATE*/, l->r[i].lparam, &veto);
    if (veto || !W(w->h)) return;
    if ((news & 2) && (w->style & 4)) {                              /* LVS_SINGLESEL: one selection */
        for (int k = 0; k < l->n; k++) if (k != i && (l->r[k].state & 2)) lv_set_state(w, l, k, 0, 2);
    }
    if (news & 1) for (int k = 0; k < l->n; k++) if (k != i && (l->r[k].state & 1)) lv_set_state(w, l, k, 0, 1);  /* one focus */
    if (i >= l->n) return;
    l->r[i].state = news;
    lv_notify(w, -101 /*LVN_ITEMCHANGED*/, i, news, olds, 8, l->r[i].lparam, NULL);
    invalidate(w, NULL, 1);
}
static void lv_item_rect(Wnd *w, ListView *l, int i, int code, RECT *r)
{
    RECT cr; client_rect(w, &cr);
    int width = 0; for (int k = 0; k < l->nc; k++) width += l->c[k].cx;
    if ((w->style & 3) != 1) width = 120;
    r->left = 0; r->right = width > 0 ? width : cr.right;
    r->top = lv_headh(w) + (i - l->top) * lv_itemh(); r->bottom = r->top + lv_itemh();
    if (code == 1) r->right = r->left + 16;                             /* LVIR_ICON */
    else if (code == 2) { r->left += 0; r->right = l->nc ? l->c[0].cx : r->right; }  /* LVIR_LABEL */
    (void)l;
}
typedef int32_t (*LVCOMPARE)(int32_t, int32_t, int32_t);
static LVCOMPARE sort_cb; static int32_t sort_param;
static int lv_cmp(const void *a, const void *b) { return sort_cb(((const LVRow *)a)->lparam, ((const LVRow *)b)->lparam, sort_param); }

static int32_t listview_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h); if (!w) return 0;
    ListView *l = lv_of(w);
    if (!l->header && m != 0x82 && m != 0x02) {
        l->header = create_window(0, "SysHeader32", "", 0x40000000 | ((w->style & 3) == 1 && !(w->style & 0x4000) ? 0x10000000 : 0),
                                  0, 0, w->rc.right - w->rc.left, 20, h, 0, 0, 0);
        w = W(h); if (!w) return 0;
    }
    switch (m) {
    case 0x1004: return l->n;                                              /* LVM_GETITEMCOUNT */
    case 0x1007: case 0x104D: {                                            /* LVM_INSERTITEMA / W */
        LVITEM *it = PTR(lp); if (!it) return -1;
        int at = it->iItem < 0 || it->iItem > l->n ? l->n : it->iItem;
        if (l->n == l->cap) { l->cap = l->cap ? l->cap * 2 : 16; l->r = realloc(l->r, l->cap * sizeof *l->r); }
        memmove(l->r + at + 1, l->r + at, (l->n - at) * sizeof *l->r);
        LVRow *r = &l->r[at]; memset(r, 0, sizeof *r);
        if (it->mask & 1) lv_set_text(r, 0, it->pszText ? it->pszText : "");
        if (it->mask & 2) r->image = it->iImage;
        if (it->mask & 4) r->lparam = it->lParam;
        if (it->mask & 8) r->state = it->state & it->stateMask;
        if (it->mask & 0x10) r->indent = it->iIndent;
        l->n++;
        lv_notify(w, -102 /*LVN_INSERTITEM*/, at, 0, 0, 0, r->lparam, NULL);
        invalidate(w, NULL, 1);
        return at;
    }
    case 0x1005: case 0x104B: {                                            /* LVM_GETITEMA / W */
        LVITEM *it = PTR(lp); if (!it || it->iItem < 0 || it->iItem >= l->n) return 0;
        LVRow *r = &l->r[it->iItem];
        if ((it->mask & 1) && it->pszText && it->cchTextMax > 0) snprintf(it->pszText, it->cchTextMax, "%s", lv_item_text(w, l, it->iItem, it->iSubItem));
        if (it->mask & 2) it->iImage = r->image;
        if (it->mask & 4) it->lParam = r->lparam;
        if (it->mask & 8) it->state = r->state & it->stateMask;
        if (it->mask & 0x10) it->iIndent = r->indent;
        return 1;
    }
    case 0x1006: case 0x104C: {                                            /* LVM_SETITEMA / W */
        LVITEM *it = PTR(lp); if (!it || it->iItem < 0 || it->iItem >= l->n) return 0;
        LVRow *r = &l->r[it->iItem];
        if (it->mask & 1) lv_set_text(r, it->iSubItem, it->pszText ? it->pszText : "");
        if (it->iSubItem == 0) {
            if (it->mask & 2) r->image = it->iImage;
            if (it->mask & 4) r->lparam = it->lParam;
            if (it->mask & 0x10) r->indent = it->iIndent;
            if (it->mask & 8) lv_set_state(w, l, it->iItem, it->state, it->stateMask);
        }
        invalidate(w, NULL, 1);
        return 1;
    }
    case 0x1008: {                                                         /* LVM_DELETEITEM */
        if (wp < 0 || wp >= l->n) return 0;
        lv_notify(w, -103 /*LVN_DELETEITEM*/, wp, 0, 0, 0, l->r[wp].lparam, NULL);
        if (wp >= l->n) return 0;
        for (int k = 0; k < l->r[wp].nsub; k++) free(l->r[wp].sub[k]);
        free(l->r[wp].sub);
        memmove(l->r + wp, l->r + wp + 1, (l->n - wp - 1) * sizeof *l->r); l->n--;
        invalidate(w, NULL, 1);
        return 1;
    }
    case 0x1009: {                                                         /* LVM_DELETEALLITEMS */
        int skip = 0; lv_notify(w, -104 /*LVN_DELETEALLITEMS*/, -1, 0, 0, 0, 0, &skip);
        while (l->n) {
            int k = l->n - 1;
            if (!skip) lv_notify(w, -103, k, 0, 0, 0, l->r[k].lparam, NULL);
            if (k >= l->n) continue;
            for (int s = 0; s < l->r[k].nsub; s++) free(l->r[k].sub[s]);
            free(l->r[k].sub); l->n--;
        }
        l->top = 0; invalidate(w, NULL, 1);
        return 1;
    }
    case 0x100C: {                                                         /* LVM_GETNEXTITEM */
        uint32_t fl = (uint32_t)lp & 0xFFFF; int start = wp;
        uint32_t need = fl & 0xF;        /* LVNI_FOCUSED 1, SELECTED 2, CUT 4, DROPHILITED 8 */
        for (int i = start + 1; i < l->n; i++) if ((l->r[i].state & need) == need) return i;
        return -1;
    }
    case 0x100D: case 0x1053: {                                            /* LVM_FINDITEMA / W */
        LVFINDINFO *f = PTR(lp); if (!f) return -1;
        for (int i = wp + 1; i < l->n; i++) {
            if ((f->flags & 1) && l->r[i].lparam == f->lParam) return i;             /* LVFI_PARAM */
            if (f->flags & 0x2) {                                                    /* LVFI_STRING / PARTIAL */
                const char *t = lv_item_text(w, l, i, 0);
                if ((f->flags & 0x8) ? !strncasecmp(t, f->psz, strlen(f->psz)) : !strcasecmp(t, f->psz)) return i;
            }
        }
        return -1;
    }
    case 0x100E: { RECT *r = PTR(lp); if (!r || wp < 0 || wp >= l->n) return 0; lv_item_rect(w, l, wp, r->left, r); return 1; }   /* LVM_GETITEMRECT */
    case 0x1038: { RECT *r = PTR(lp); if (!r || wp < 0 || wp >= l->n) return 0; int sub = r->top; lv_item_rect(w, l, wp, 0, r);
                   int x = 0; for (int k = 0; k < sub && k < l->nc; k++) x += l->c[k].cx;
                   if (sub > 0 && sub < l->nc) { r->left = x; r->right = x + l->c[sub].cx; } return 1; }   /* LVM_GETSUBITEMRECT */
    case 0x1010: { POINT *p = PTR(lp); RECT r; if (!p || wp < 0 || wp >= l->n) return 0; lv_item_rect(w, l, wp, 0, &r); p->x = r.left; p->y = r.top; return 1; }
    case 0x1012: case 0x1039: {                                            /* LVM_HITTEST, SUBITEMHITTEST */
        LVHITTESTINFO *hi = PTR(lp); if (!hi) return -1;
        hi->iItem = -1; hi->iSubItem = 0; hi->flags = 1;                   /* LVHT_NOWHERE */
        for (int i = l->top; i < l->n; i++) {
            RECT r; lv_item_rect(w, l, i, 0, &r);
            if (hi->pt.y >= r.top && hi->pt.y < r.bottom && hi->pt.x >= r.left && hi->pt.x < r.right) {
                hi->iItem = i; hi->flags = 4;                              /* LVHT_ONITEMLABEL */
                int x = 0; for (int k = 0; k < l->nc; k++) { if (hi->pt.x >= x && hi->pt.x < x + l->c[k].cx) hi->iSubItem = k; x += l->c[k].cx; }
                return i;
            }
        }
        return -1;
    }
    case 0x1013: if (wp >= 0 && wp < l->n) { int per = 1; RECT cr; client_rect(w, &cr); per = (cr.bottom - lv_headh(w)) / lv_itemh(); if (per < 1) per = 1;
                   if (wp < l->top) l->top = wp; else if (wp >= l->top + per) l->top = wp - per + 1; } return 1;   /* ENSUREVISIBLE */
    case 0x1014: { int d = (int16_t)(lp >> 16) / lv_itemh(); l->top += d; if (l->top < 0) l->top = 0; if (l->top >= l->n) l->top = l->n ? l->n - 1 : 0; return 1; }
    case 0x1027: return l->top;                                            /* LVM_GETTOPINDEX */
    case 0x1028: { RECT cr; client_rect(w, &cr); int per = (cr.bottom - lv_headh(w)) / lv_itemh(); return per > 0 ? per : 1; }  /* GETCOUNTPERPAGE */
    case 0x1032: { int n = 0; for (int i = 0; i < l->n; i++) if (l->r[i].state & 2) n++; return n; }   /* GETSELECTEDCOUNT */
    case 0x102B: {                                                         /* LVM_SETITEMSTATE */
        LVITEM *it = PTR(lp); if (!it) return 0;
        if (wp == -1) { for (int i = 0; i < l->n; i++) lv_set_state(w, l, i, it->state, it->stateMask); }
        else lv_set_state(w, l, wp, it->state, it->stateMask);
        return 1;
    }
    case 0x102C: return wp >= 0 && wp < l->n ? (int32_t)(l->r[wp].state & (uint32_t)lp) : 0;
    case 0x102D: case 0x1073: {                                            /* LVM_GETITEMTEXT */
        LVITEM *it = PTR(lp); if (!it || wp < 0 || wp >= l->n || !it->pszText || it->cchTextMax <= 0) return 0;
        snprintf(it->pszText, it->cchTextMax, "%s", lv_item_text(w, l, wp, it->iSubItem));
        return (int32_t)strlen(it->pszText);
    }
    case 0x102E: case 0x1074: {                                            /* LVM_SETITEMTEXT */
        LVITEM *it = PTR(lp); if (!it || wp < 0 || wp >= l->n) return 0;
        lv_set_text(&l->r[wp], it->iSubItem, it->pszText ? it->pszText : ""); invalidate(w, NULL, 1); return 1;
    }
    case 0x102F: return 1;                                                 /* LVM_SETITEMCOUNT */
    case 0x1030: case 0x1051: {                                            /* LVM_SORTITEMS(EX) */
        uintptr_t f = proc_resolve((uintptr_t)(uint32_t)lp); if (!f) return 0;
        LVCOMPARE save = sort_cb; int32_t savep = sort_param;
        sort_cb = (LVCOMPARE)f; sort_param = wp;
        if (m == 0x1030) qsort(l->r, l->n, sizeof *l->r, lv_cmp);
        sort_cb = save; sort_param = savep;
        invalidate(w, NULL, 1);
        return 1;
    }
    case 0x1019: case 0x105F: {                                            /* LVM_GETCOLUMNA / W */
        LVCOLUMN *c = PTR(lp); if (!c || wp < 0 || wp >= l->nc) return 0;
        if (c->mask & 1) c->fmt = l->c[wp].fmt;
        if (c->mask & 2) c->cx = l->c[wp].cx;
        if ((c->mask & 4) && c->pszText && c->cchTextMax > 0) snprintf(c->pszText, c->cchTextMax, "%s", l->c[wp].text ? l->c[wp].text : "");
        if (c->mask & 8) c->iSubItem = wp;
        if (c->mask & 0x10) c->iImage = l->c[wp].image;
        if (c->mask & 0x20) c->iOrder = l->c[wp].order;
        return 1;
    }
    case 0x101A: case 0x1060: case 0x101B: case 0x1061: {                  /* SETCOLUMN, INSERTCOLUMN */
        LVCOLUMN *c = PTR(lp); if (!c) return -1;
        int i = wp;
        if (m == 0x101B || m == 0x1061) {
            if (i < 0 || i > l->nc) i = l->nc;
            if (l->nc == l->capc) { l->capc = l->capc ? l->capc * 2 : 8; l->c = realloc(l->c, l->capc * sizeof *l->c); }
            memmove(l->c + i + 1, l->c + i, (l->nc - i) * sizeof *l->c);
            memset(&l->c[i], 0, sizeof l->c[i]); l->c[i].order = i; l->c[i].cx = 50;
            l->nc++;
            for (int k = 0; k < l->n; k++) if (l->r[k].nsub > i) {   /* sub-items shift right */
                lv_set_text(&l->r[k], l->r[k].nsub, "");
                free(l->r[k].sub[l->r[k].nsub - 1]);
                memmove(l->r[k].sub + i + 1, l->r[k].sub + i, (l->r[k].nsub - 1 - i) * sizeof(char *));
                l->r[k].sub[i] = NULL;
            }
        } else if (i < 0 || i >= l->nc) return 0;
        if (c->mask & 1) l->c[i].fmt = c->fmt;
        if (c->mask & 2) l->c[i].cx = c->cx;
        if ((c->mask & 4) && c->pszText && (intptr_t)c->pszText != -1) { free(l->c[i].text); l->c[i].text = xstrdup(c->pszText); }
        if (c->mask & 0x10) l->c[i].image = c->iImage;
        if (c->mask & 0x20) l->c[i].order = c->iOrder;
        invalidate(w, NULL, 1);
        return (m == 0x101B || m == 0x1061) ? i : 1;
    }
    case 0x101C: if (wp < 0 || wp >= l->nc) return 0; free(l->c[wp].text); memmove(l->c + wp, l->c + wp + 1, (l->nc - wp - 1) * sizeof *l->c); l->nc--; return 1;
    case 0x101D: return wp >= 0 && wp < l->nc ? l->c[wp].cx : 0;
    case 0x101E: if (wp < 0 || wp >= l->nc) return 0; l->c[wp].cx = (int16_t)(lp & 0xFFFF) < 0 ? 100 : (int16_t)(lp & 0xFFFF); invalidate(w, NULL, 1); return 1;
    case 0x101F: return (int32_t)l->header;                               /* LVM_GETHEADER */
    case 0x103A: { int32_t *a = PTR(lp); for (int k = 0; k < wp && k < l->nc; k++) l->c[a[k]].order = k; return 1; }
    case 0x103B: { int32_t *a = PTR(lp); for (int k = 0; k < wp && k < l->nc; k++) a[l->c[k].order < wp ? l->c[k].order : k] = k; return 1; }
    case 0x1000: return (int32_t)l->bk;  case 0x1001: l->bk = (uint32_t)lp; return 1;
    case 0x1023: return (int32_t)l->tx;  case 0x1024: l->tx = (uint32_t)lp; return 1;
    case 0x1025: return (int32_t)l->tbk; case 0x1026: l->tbk = (uint32_t)lp; return 1;
    case 0x1002: return wp >= 0 && wp < 3 ? l->iml[wp] : 0;
    case 0x1003: { if (wp < 0 || wp > 2) return 0; int32_t o = l->iml[wp]; l->iml[wp] = lp; return o; }
    case 0x1036: { uint32_t o = l->ex; l->ex = wp ? (l->ex & ~(uint32_t)wp) | ((uint32_t)lp & (uint32_t)wp) : (uint32_t)lp; return (int32_t)o; }
    case 0x1037: return (int32_t)l->ex;
    case 0x100A: return (int32_t)l->cbmask;  case 0x100B: l->cbmask = (uint32_t)wp; return 1;
    case 0x1042: return l->mark;  case 0x1043: { int o = l->mark; l->mark = lp; return o; }
    case 0x103C: { int o = l->hot; l->hot = wp; return o; }  case 0x103D: return l->hot;
    case 0x1011: case 0x1057: return lp ? (int32_t)strlen(PTR(lp)) * 6 : 0;  /* GETSTRINGWIDTH */
    case 0x1018: return 0;                                                 /* GETEDITCONTROL */
    case 0x1022: { RECT *r = PTR(lp); if (r) { r->left = r->top = 0; int wdt = 0; for (int k = 0; k < l->nc; k++) wdt += l->c[k].cx; r->right = wdt; r->bottom = l->n * lv_itemh(); } return 1; }
    case 0x1029: { POINT *p = PTR(lp); if (p) p->x = p->y = 0; return 1; }
    case 0x1033: return MAKELONG(75, 75);
    case 0x1040: return MAKELONG(w->rc.right - w->rc.left, lv_headh(w) + l->n * lv_itemh());
    case 0x108F: return (w->style & 3) == 1 ? 1 : (w->style & 3) == 3 ? 3 : (w->style & 3) == 2 ? 2 : 0;
    case 0x1015: case 0x1016: case 0x102A: case 0x1035: case 0x1041: case 0x1047: case 0x104A: case 0x104E: case 0x108E: case 0x100F: case 0x1031:
        return 1;
    case 0x05: if (l->header && W(l->header)) SetWindowPos(l->header, 0, 0, 0, (int16_t)(lp & 0xFFFF), 20, 0x4 | 0x10 | 0x2); break;
    case 0x201: {                                                          /* WM_LBUTTONDOWN: select the item under the mouse */
        POINT p = { (int16_t)(lp & 0xFFFF), (int16_t)(lp >> 16) };
        for (int i = l->top; i < l->n; i++) { RECT r; lv_item_rect(w, l, i, 0, &r);
            if (p.y >= r.top && p.y < r.bottom) { if (!(wp & 8)) for (int k = 0; k < l->n; k++) if (k != i) lv_set_state(w, l, k, 0, 2);
                lv_set_state(w, l, i, 3, 3); break; } }
        return 0;
    }
    case 0x87: return 0x1 | 0x4;
    }
    return DefWindowProc(h, m, wp, lp);
}
static int32_t header_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp)
{
    Wnd *w = W(h); if (!w) return 0;
    Wnd *par = W(w->parent);
    ListView *l = par && par->ctl_kind == C_LISTVIEW ? par->ctl : NULL;
    static ListView none;
    if (!l) l = ctl(w, C_HEADER, sizeof(ListView));
    if (!l) l = &none;
    switch (m) {
    case 0x1200: return l->nc;                                             /* HDM_GETITEMCOUNT */
    case 0x1207: {                                                         /* HDM_GETITEMRECT */
        RECT *r = PTR(lp); if (!r || wp < 0 || wp >= l->nc) return 0;
        int x = 0; for (int k = 0; k < wp; k++) x += l->c[k].cx;
        r->left = x; r->right = x + l->c[wp].cx; r->top = 0; r->bottom = w->rc.bottom - w->rc.top; return 1;
    }
    case 0x1203: case 0x120B: {                                            /* HDM_GETITEM */
        HDITEM *it = PTR(lp); if (!it || wp < 0 || wp >= l->nc) return 0;
        if (it->Mask & 1) it->cxy = l->c[wp].cx;
        if ((it->Mask & 2) && it->pszText && it->cchTextMax > 0) snprintf(PTR(it->pszText), it->cchTextMax, "%s", l->c[wp].text ? l->c[wp].text : "");
        if (it->Mask & 4) it->fmt = l->c[wp].fmt;
        if (it->Mask & 0x80) it->iOrder = l->c[wp].order;
        return 1;
    }
    case 0x1204: case 0x120C: {                                            /* HDM_SETITEM */
        HDITEM *it = PTR(lp); if (!it || wp < 0 || wp >= l->nc) return 0;
        if (it->Mask & 1) l->c[wp].cx = it->cxy;
        if ((it->Mask & 2) && it->pszText && it->pszText != -1) { free(l->c[wp].text); l->c[wp].text = xstrdup(PTR(it->pszText)); }
        if (it->Mask & 4) l->c[wp].fmt = it->fmt;
        return 1;
    }
    case 0x1205: return 1;                                                 /* HDM_LAYOUT */
    case 0x1206: { typedef struct { POINT pt; uint32_t flags; int32_t item; } HT; HT *ht = PTR(lp); if (!ht) return -1;
                   int x = 0; for (int k = 0; k < l->nc; k++) { if (ht->pt.x >= x && ht->pt.x < x + l->c[k].cx) { ht->item = k; ht->flags = 2; return k; } x += l->c[k].cx; }
                   ht->item = -1; ht->flags = 1; return -1; }
    case 0x1211: { int32_t *a = PTR(lp); for (int k = 0; k < wp && k < l->nc; k++) a[k] = k; return 1; }   /* HDM_GETORDERARRAY */
    case 0x120F: return wp;                                                /* HDM_ORDERTOINDEX */
    }
    return DefWindowProc(h, m, wp, lp);
}

static int32_t mdiclient_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp) { return DefWindowProc(h, m, wp, lp); }
static int32_t plain_proc(uint32_t h, uint32_t m, int32_t wp, int32_t lp) { return DefWindowProc(h, m, wp, lp); }

int32_t builtin_proc_for(const char *cls, uintptr_t *proc, int *kind)
{
    static const struct { const char *name; WNDPROC p; int kind; } t[] = {
        { "BUTTON", button_proc, C_BUTTON }, { "EDIT", edit_proc, C_EDIT }, { "STATIC", static_proc, C_STATIC },
        { "LISTBOX", listbox_proc, C_LISTBOX }, { "COMBOBOX", combo_proc, C_COMBOBOX }, { "COMBOLBOX", listbox_proc, C_LISTBOX },
        { "SCROLLBAR", scrollbar_proc, C_SCROLLBAR }, { "MDICLIENT", mdiclient_proc, C_MDICLIENT },
        { "ToolbarWindow32", toolbar_proc, C_TOOLBAR }, { "msctls_statusbar32", status_proc, C_STATUS },
        { "SysListView32", listview_proc, C_LISTVIEW }, { "SysHeader32", header_proc, C_HEADER },
        { "ComboBoxEx32", comboex_proc, C_COMBOEX }, { "RICHEDIT", edit_proc, C_EDIT }, { "RichEdit20A", edit_proc, C_EDIT },
        { "msctls_updown32", plain_proc, C_OTHER }, { "msctls_progress32", plain_proc, C_OTHER }, { "msctls_trackbar32", plain_proc, C_OTHER },
        { "SysTabControl32", plain_proc, C_OTHER }, { "SysTreeView32", plain_proc, C_OTHER }, { "tooltips_class32", plain_proc, C_OTHER },
        { "SysAnimate32", plain_proc, C_OTHER }, { "msctls_hotkey32", plain_proc, C_OTHER }, { "SysDateTimePick32", plain_proc, C_OTHER },
        { "SysMonthCal32", plain_proc, C_OTHER }, { "ReBarWindow32", plain_proc, C_OTHER }, { "SysPager", plain_proc, C_OTHER },
        { "#32770", plain_proc, C_OTHER },
    };
    for (size_t i = 0; i < sizeof t / sizeof t[0]; i++)
        if (!strcasecmp(cls, t[i].name)) { *proc = (uintptr_t)t[i].p; *kind = t[i].kind; return 1; }
    return 0;
}
