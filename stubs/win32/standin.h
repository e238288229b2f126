/* Stand-in for Windows (renders nothing): shared declarations of the Win32 stand-in (stubs/win32).
 * Handles are 32-bit values below 0x80000000: kind << 24 | index. Structure layouts follow the managed
 * definitions the build supplies (002_BorlandVcl/src/.../Windows.Structs.cs, CommCtrl.Types.cs) as Mono
 * marshals them on a 64-bit machine (IntPtr/string/delegate fields are 8 bytes). Strings are UTF-8. */
#ifndef STANDIN_H
#define STANDIN_H
#define _GNU_SOURCE
#include <stdint.h>
#include <stddef.h>
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include <errno.h>

#define API __attribute__((visibility("default")))
typedef int32_t BOOL;
typedef uint32_t HWND, HDC, HGDIOBJ, HMENU, UINT, DWORD, COLORREF;
typedef int32_t WPARAM, LPARAM, LRESULT;
typedef int32_t (*WNDPROC)(uint32_t, uint32_t, int32_t, int32_t);

typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { int32_t x, y; } POINT;
typedef struct { int32_t cx, cy; } SIZE;
typedef struct { uint32_t hwnd, message; int32_t wParam, lParam; uint32_t time; POINT pt; } MSG;

typedef struct {   /* tagWNDCLASS / TWndClassInfo: 56 bytes */
    uint32_t style; void *lpfnWndProc; int32_t cbClsExtra, cbWndExtra, hInstance;
    uint32_t hIcon, hCursor, hbrBackground; const char *lpszMenuName; const char *lpszClassName;
} WNDCLASS;
typedef struct {   /* tagCREATESTRUCT: 48 bytes, pointers as 32-bit ints */
    int32_t lpCreateParams, hInstance; uint32_t hMenu, hwndParent; int32_t cy, cx, y, x, style, lpszName, lpszClass; uint32_t dwExStyle;
} CREATESTRUCT;
typedef struct { uint32_t hwnd, hwndInsertAfter; int32_t x, y, cx, cy; uint32_t flags; } WINDOWPOS;
typedef struct { RECT rgrc[3]; int32_t lppos; } NCCALCSIZE_PARAMS;
typedef struct { POINT ptReserved, ptMaxSize, ptMaxPosition, ptMinTrackSize, ptMaxTrackSize; } MINMAXINFO;
typedef struct { uint32_t hdc; BOOL fErase; RECT rcPaint; BOOL fRestore, fIncUpdate; uint8_t rgbReserved[32]; } PAINTSTRUCT;
typedef struct { uint32_t length, flags, showCmd; POINT ptMin, ptMax; RECT rcNormal; } WINDOWPLACEMENT;
typedef struct { uint32_t cbSize, fMask; int32_t nMin, nMax; uint32_t nPage; int32_t nPos, nTrackPos; } SCROLLINFO;
typedef struct { uint32_t hwndFrom; int32_t idFrom, code; } NMHDR;

typedef struct {   /* tagLOGFONT, CharSet.Auto = Ansi: 60 bytes */
    int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
    char lfFaceName[32];
} LOGFONT;
typedef struct {   /* tagTEXTMETRIC, Ansi chars: 56 bytes */
    int32_t tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth,
            tmWeight, tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
    uint8_t tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar, tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
} TEXTMETRIC;
typedef struct { uint32_t lbStyle, lbColor, lbHatch; } LOGBRUSH;
typedef struct { uint32_t lopnStyle; POINT lopnWidth; uint32_t lopnColor; } LOGPEN;
typedef struct { uint32_t elpPenStyle, elpWidth, elpBrushStyle, elpColor; int32_t elpHatch; uint32_t elpNumEntries, elpStyleEntry[1]; } EXTLOGPEN;
typedef struct { int32_t bmType, bmWidth, bmHeight, bmWidthBytes; uint16_t bmPlanes, bmBitsPixel; void *bmBits; } BITMAP;   /* 32 */
typedef struct { uint32_t biSize; int32_t biWidth, biHeight; uint16_t biPlanes, biBitCount; uint32_t biCompression, biSizeImage;
                 int32_t biXPelsPerMeter, biYPelsPerMeter; uint32_t biClrUsed, biClrImportant; } BITMAPINFOHEADER; /* 40 */
typedef struct { BITMAP dsBm; BITMAPINFOHEADER dsBmih; uint32_t dsBitfields[3]; uint32_t dshSection, dsOffset; } DIBSECTION; /* 96 */

/* ---- handles ---- */
enum { K_WND = 1, K_DC = 2, K_GDI = 3, K_IML = 4, K_MENU = 5, K_MISC = 6, K_MEM = 7 };
void *h_get(uint32_t h, int kind);
uint32_t h_new(int kind, void *p);
void h_free(uint32_t h);

/* ---- windows (user32.c) ---- */
typedef struct Wnd {
    uint32_t h;
    struct WClass *cls;
    uintptr_t proc;                 /* native function pointer (a Mono thunk or a built-in procedure) */
    uint32_t style, exstyle;
    uint32_t parent, owner;
    uint32_t first_child, last_child, next, prev;
    int32_t id;
    intptr_t userdata;
    char *text;
    RECT rc;                        /* window rect: relative to the parent's client area (screen for top-level) */
    RECT ins;                       /* client insets (from WM_NCCALCSIZE) */
    int invalid; RECT upd; int erase;
    uint32_t menu, sysmenu, icon_big, icon_small;
    int destroying, dead;
    int tid;
    SCROLLINFO sb[2];
    void *ctl;                      /* state of a predefined control */
    int ctl_kind;
    uint32_t font;
    void (*ctl_free)(struct Wnd *);
    char drawn[512];                /* text drawn on the window and its children (read when a dialog is answered) */
} Wnd;
typedef struct WClass {
    char *name; uint32_t style; uintptr_t proc; int32_t hInstance; uint32_t hIcon, hCursor, hbrBackground;
    char *menuname; int builtin; int kind; uint16_t atom; struct WClass *next;
} WClass;

Wnd *W(uint32_t h);
int32_t send_msg(uint32_t h, uint32_t m, int32_t wp, int32_t lp);
int32_t call_proc(uintptr_t proc, uint32_t h, uint32_t m, int32_t wp, int32_t lp);
uint32_t proc_token(uintptr_t p);
uintptr_t proc_resolve(uintptr_t v);
void wnd_set_text(Wnd *w, const char *s);
void client_rect(Wnd *w, RECT *r);
void window_to_screen_origin(Wnd *w, POINT *client_origin);
void wnd_note_drawn(uint32_t h, const char *s, int bytes);
void invalidate(Wnd *w, const RECT *r, int erase);
uint32_t create_window(uint32_t ex, const char *cls, const char *name, uint32_t style, int x, int y, int cx, int cy,
                       uint32_t parent, uint32_t menu, int32_t inst, int32_t param);
void notify_parent_command(Wnd *w, int code);
void nc_insets(uint32_t style, uint32_t ex, int menu, RECT *ins);
int32_t notify_parent(Wnd *w, NMHDR *nm);

/* low memory for lParam structures (the preloaded allocator keeps malloc below 2 GiB) */
void *lowalloc(size_t n);
static inline int32_t P32(const void *p) { return (int32_t)(uint32_t)(uintptr_t)p; }
static inline void *PTR(int32_t v) { return (void *)(uintptr_t)(uint32_t)v; }
char *xstrdup(const char *s);
int utf8_count(const char *s, int limit_units);

/* ---- built-in window procedures (controls.c) ---- */
int32_t DefWindowProc(uint32_t h, uint32_t m, int32_t wp, int32_t lp);
int32_t builtin_proc_for(const char *cls, uintptr_t *proc, int *kind);

/* ---- GDI (gdi32.c) ---- */
void text_metrics_for_dc(uint32_t hdc, TEXTMETRIC *tm);
int text_width_dc(uint32_t hdc, const char *s, int count);
uint32_t dc_for_window(Wnd *w, int paint);
void dc_release(uint32_t hdc);
uint32_t stock_object(int i);
uint32_t sys_color(int i);
uint32_t sys_color_brush(int i);
uint32_t bitmap_new(int w, int h, int bpp, int dib);
void print_log(const char *fmt, ...);
int dc_is_printer(uint32_t hdc);

/* ---- misc ---- */
const char *env(const char *name);
uint32_t tick_count(void);
int main_tid(void);
int cur_tid(void);
int choose_menu(uint32_t hw);   /* WIN32_STANDIN_MENU (other.c) */
#endif
