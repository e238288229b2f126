/* Stand-in for Windows (renders nothing): gdi32 of the Win32 stand-in (stubs/win32).
 * Device contexts (screen, window, memory, printer) with their state (selected objects, colours, modes, origins,
 * clip box, SaveDC stack); GDI objects (pens, brushes, fonts, bitmaps incl. DIB sections with real pixel memory,
 * regions as rectangles, palettes) with SelectObject/GetObject/DeleteObject bookkeeping; text metrics and extents
 * that agree (average character width 6, height 13 for the 8-point default, scaled by the font height); a
 * printer that draws nothing but counts documents and pages and logs the text of each page to the file named
 * by WIN32_STANDIN_PRINT_LOG. Drawing calls succeed and draw nothing (SetPixel/GetPixel keep bitmap pixels). */
#include "standin.h"
#include <stdarg.h>

enum { OBJ_PEN = 1, OBJ_BRUSH = 2, OBJ_DC = 3, OBJ_PAL = 5, OBJ_FONT = 6, OBJ_BITMAP = 7, OBJ_REGION = 8, OBJ_EXTPEN = 11 };
typedef struct Gdi {
    int type, stock;
    LOGPEN pen; EXTLOGPEN xpen; LOGBRUSH brush; LOGFONT font;
    int w, h, bpp, dib, stride; uint8_t *bits; BITMAPINFOHEADER bmih; uint32_t colors[256];
    RECT rgn;
    int npal; uint32_t pal[256];
} Gdi;

typedef struct DCState {
    uint32_t font, pen, brush, bitmap, pal;
    uint32_t textcolor, bkcolor; int bkmode, rop2, mapmode, stretch, align;
    POINT pos, vporg, winorg, brushorg; SIZE vpext, winext;
    RECT clip; int hasclip;
} DCState;
typedef struct DC {
    int kind;                 /* 0 screen, 1 window, 2 memory, 3 printer/IC */
    uint32_t hwnd;
    DCState s;
    DCState stack[32]; int depth;
    int printer_page_open;
} DC;

static Gdi *G(uint32_t h) { return h_get(h, K_GDI); }
static DC *D(uint32_t h) { return h_get(h, K_DC); }

static uint32_t gdi_new(int type, Gdi **out) { Gdi *g = calloc(1, sizeof *g); g->type = type; if (out) *out = g; return h_new(K_GDI, g); }

/* ---- stock objects ---- */
static uint32_t stock[20], default_bitmap;
static void make_font(LOGFONT *lf, int h, int w, const char *face) { memset(lf, 0, sizeof *lf); lf->lfHeight = h; lf->lfWeight = w; lf->lfCharSet = 1; snprintf(lf->lfFaceName, 32, "%s", face); }
static void init_stock(void)
{
    if (stock[0]) return;
    static const uint32_t bc[5] = { 0xFFFFFF, 0xC0C0C0, 0x808080, 0x404040, 0 };
    Gdi *g;
    for (int i = 0; i < 5; i++) { stock[i] = gdi_new(OBJ_BRUSH, &g); g->stock = 1; g->brush.lbColor = bc[i]; }
    stock[5] = gdi_new(OBJ_BRUSH, &g); g->stock = 1; g->brush.lbStyle = 1;            /* NULL_BRUSH */
    stock[6] = gdi_new(OBJ_PEN, &g); g->stock = 1; g->pen.lopnColor = 0xFFFFFF; g->pen.lopnWidth.x = 1;
    stock[7] = gdi_new(OBJ_PEN, &g); g->stock = 1; g->pen.lopnWidth.x = 1;
    stock[8] = gdi_new(OBJ_PEN, &g); g->stock = 1; g->pen.lopnStyle = 5;
    const struct { int i; int h; const char *f; } fonts[] = { {10, 12, "Terminal"}, {11, 12, "Courier"}, {12, 12, "MS Sans Serif"},
        {13, 16, "System"}, {14, 16, "System"}, {16, 16, "Fixedsys"}, {17, -11, "MS Shell Dlg"} };
    for (size_t k = 0; k < sizeof fonts / sizeof fonts[0]; k++) {
        stock[fonts[k].i] = gdi_new(OBJ_FONT, &g); g->stock = 1; make_font(&g->font, fonts[k].h, fonts[k].i == 13 ? 700 : 400, fonts[k].f);
    }
    stock[15] = gdi_new(OBJ_PAL, &g); g->stock = 1; g->npal = 20;
    stock[18] = gdi_new(OBJ_BRUSH, &g); g->stock = 1;
    stock[19] = gdi_new(OBJ_PEN, &g); g->stock = 1;
    default_bitmap = gdi_new(OBJ_BITMAP, &g); g->stock = 1; g->w = g->h = 1; g->bpp = 1; g->stride = 2;
}
uint32_t stock_object(int i) { init_stock(); return i >= 0 && i < 20 ? stock[i] : 0; }
API uint32_t GetStockObject(int32_t i) { return stock_object(i); }
uint32_t sys_color_brush(int i)
{
    static uint32_t b[31];
    if (i < 0 || i > 30) return 0;
    if (!b[i]) { Gdi *g; b[i] = gdi_new(OBJ_BRUSH, &g); g->stock = 1; g->brush.lbColor = sys_color(i); }
    return b[i];
}

/* ---- DCs ---- */
static uint32_t dc_new(int kind, uint32_t hwnd)
{
    init_stock();
    DC *d = calloc(1, sizeof *d);
    d->kind = kind; d->hwnd = hwnd;
    d->s.font = stock[13]; d->s.pen = stock[7]; d->s.brush = stock[0]; d->s.pal = stock[15];
    d->s.bitmap = kind == 2 ? default_bitmap : 0;
    d->s.textcolor = 0; d->s.bkcolor = 0xFFFFFF; d->s.bkmode = 2; d->s.rop2 = 13; d->s.mapmode = 1; d->s.stretch = 1;
    d->s.vpext.cx = d->s.vpext.cy = d->s.winext.cx = d->s.winext.cy = 1;
    return h_new(K_DC, d);
}
uint32_t dc_for_window(Wnd *w, int paint) { (void)paint; return dc_new(w ? 1 : 0, w ? w->h : 0); }
void dc_release(uint32_t h) { DC *d = D(h); if (d) { h_free(h); free(d); } }
int dc_is_printer(uint32_t h) { DC *d = D(h); return d && d->kind == 3; }

API uint32_t GetDC(uint32_t hwnd) { Wnd *w = W(hwnd); if (hwnd && !w) return 0; return dc_new(w ? 1 : 0, hwnd); }
API uint32_t GetDCEx(uint32_t hwnd, uint32_t rgn, uint32_t fl) { (void)rgn; (void)fl; return GetDC(hwnd); }
API uint32_t GetWindowDC(uint32_t hwnd) { return GetDC(hwnd); }
API int32_t ReleaseDC(uint32_t hwnd, uint32_t hdc) { (void)hwnd; DC *d = D(hdc); if (!d || d->kind > 1) return 0; dc_release(hdc); return 1; }
API uint32_t CreateCompatibleDC(uint32_t hdc) { (void)hdc; return dc_new(2, 0); }
API BOOL DeleteDC(uint32_t hdc) { DC *d = D(hdc); if (!d) return 0; dc_release(hdc); return 1; }

static int is_display(const char *drv, const char *dev)
{
    return (drv && !strcasecmp(drv, "DISPLAY")) || (dev && !strncasecmp(dev, "\\\\.\\DISPLAY", 11)) || (!dev && !drv);
}
API uint32_t CreateDC(const char *drv, const char *dev, void *out, void *dm) { (void)out; (void)dm; return dc_new(is_display(drv, dev) ? 0 : 3, 0); }
API uint32_t CreateIC(const char *drv, const char *dev, void *out, void *dm) { return CreateDC(drv, dev, out, dm); }

API int32_t GetDeviceCaps(uint32_t hdc, int32_t i)
{
    DC *d = D(hdc);
    if (d && d->kind == 3) {                         /* A4 at 600 DPI */
        switch (i) {
        case 2: return 2;  case 4: return 210;  case 6: return 297;  case 8: return 4760;  case 10: return 6779;
        case 12: return 24; case 14: return 1; case 24: return -1; case 38: return 0x7E99;
        case 88: case 90: return 600;  case 104: return 0;
        case 110: return 4960;  case 111: return 7016;  case 112: case 113: return 100;
        }
        return 0;
    }
    switch (i) {
    case 0: return 0x400;  case 2: return 1;  case 4: return 271;  case 6: return 203;
    case 8: case 118: return 1024;  case 10: case 117: return 768;  case 12: return 32;  case 14: return 1;
    case 16: case 18: case 24: return -1;  case 20: return 0;  case 22: return 0;  case 26: return 0;
    case 28: return 0;  case 30: return 0xFF;  case 32: return 0;  case 34: return 0x7FFF;  case 36: return 0;
    case 38: return 0x7E99;  case 40: case 42: return 36;  case 44: return 51;
    case 88: case 90: return 96;  case 104: return 0;  case 106: return 20;  case 108: return 24;
    case 116: return 60;  case 120: return 0;
    }
    return 0;
}

/* ---- object creation ---- */
API uint32_t CreatePenIndirect(const LOGPEN *lp) { Gdi *g; uint32_t h = gdi_new(OBJ_PEN, &g); g->pen = *lp; return h; }
API uint32_t CreatePen(int32_t style, int32_t width, uint32_t color)
{ LOGPEN lp = { (uint32_t)style, { width, 0 }, color }; return CreatePenIndirect(&lp); }
API uint32_t ExtCreatePen(uint32_t style, uint32_t width, const LOGBRUSH *lb, uint32_t n, const uint32_t *st)
{
    (void)n; (void)st;
    Gdi *g; uint32_t h = gdi_new(OBJ_EXTPEN, &g);
    g->xpen.elpPenStyle = style; g->xpen.elpWidth = width;
    if (lb) { g->xpen.elpBrushStyle = lb->lbStyle; g->xpen.elpColor = lb->lbColor; g->xpen.elpHatch = (int32_t)lb->lbHatch; }
    g->pen.lopnStyle = style & 0xF; g->pen.lopnWidth.x = (int32_t)width; g->pen.lopnColor = lb ? lb->lbColor : 0;
    return h;
}
API uint32_t CreateBrushIndirect(const LOGBRUSH *lb) { Gdi *g; uint32_t h = gdi_new(OBJ_BRUSH, &g); g->brush = *lb; return h; }
API uint32_t CreateSolidBrush(uint32_t c) { LOGBRUSH lb = { 0, c, 0 }; return CreateBrushIndirect(&lb); }
API uint32_t CreateHatchBrush(int32_t hs, uint32_t c) { LOGBRUSH lb = { 2, c, (uint32_t)hs }; return CreateBrushIndirect(&lb); }
API uint32_t CreatePatternBrush(uint32_t bmp) { LOGBRUSH lb = { 3, 0, bmp }; return CreateBrushIndirect(&lb); }
API uint32_t CreateFontIndirect(const LOGFONT *lf) { Gdi *g; uint32_t h = gdi_new(OBJ_FONT, &g); g->font = *lf; g->font.lfFaceName[31] = 0; return h; }

uint32_t bitmap_new(int w, int h, int bpp, int dib)
{
    Gdi *g; uint32_t hb = gdi_new(OBJ_BITMAP, &g);
    if (w < 0) w = -w; if (h < 0) h = -h;
    g->w = w; g->h = h; g->bpp = bpp ? bpp : 32; g->dib = dib;
    g->stride = dib ? (((w * g->bpp + 31) / 32) * 4) : (((w * g->bpp + 15) / 16) * 2);
    size_t size = (size_t)g->stride * (h ? h : 1);
    g->bits = lowalloc(size ? size : 4);
    return hb;
}
API uint32_t CreateBitmap(int32_t w, int32_t h, int32_t planes, int32_t bpp, const void *bits)
{
    (void)planes;
    uint32_t hb = bitmap_new(w, h, bpp, 0);
    Gdi *g = G(hb);
    if (bits && g) memcpy(g->bits, bits, (size_t)g->stride * g->h);
    return hb;
}
API uint32_t CreateCompatibleBitmap(uint32_t hdc, int32_t w, int32_t h)
{
    DC *d = D(hdc);
    int bpp = 32;
    if (d && d->kind == 2) { Gdi *b = G(d->s.bitmap); if (b) bpp = b->bpp; }
    return bitmap_new(w, h, bpp, 0);
}
API uint32_t CreateDIBSection(uint32_t hdc, const uint8_t *bmi, uint32_t usage, void **bits, int32_t section, uint32_t offset)
{
    (void)hdc; (void)usage; (void)section; (void)offset;
    const BITMAPINFOHEADER *ih = (const BITMAPINFOHEADER *)bmi;
    if (!ih || ih->biWidth <= 0 || !ih->biHeight) { if (bits) *bits = NULL; return 0; }
    uint32_t hb = bitmap_new(ih->biWidth, ih->biHeight, ih->biBitCount, 1);
    Gdi *g = G(hb);
    g->bmih = *ih; g->bmih.biSize = 40;
    if (!g->bmih.biSizeImage) g->bmih.biSizeImage = (uint32_t)(g->stride * g->h);
    if (ih->biBitCount <= 8) {
        int n = ih->biClrUsed ? (int)ih->biClrUsed : 1 << ih->biBitCount; if (n > 256) n = 256;
        memcpy(g->colors, bmi + ih->biSize, n * 4);
    }
    if (bits) *bits = g->bits;
    return hb;
}
API int32_t GetDIBits(uint32_t hdc, uint32_t hb, uint32_t start, uint32_t n, void *bits, uint8_t *bmi, uint32_t usage)
{
    (void)hdc; (void)usage;
    Gdi *g = G(hb); if (!g || g->type != OBJ_BITMAP || !bmi) return 0;
    BITMAPINFOHEADER *ih = (BITMAPINFOHEADER *)bmi;
    if (!bits) {
        if (!ih->biBitCount) { ih->biWidth = g->w; ih->biHeight = g->h; ih->biPlanes = 1; ih->biBitCount = (uint16_t)g->bpp; ih->biCompression = 0; }
        ih->biSizeImage = (uint32_t)(((ih->biWidth * ih->biBitCount + 31) / 32) * 4 * (ih->biHeight < 0 ? -ih->biHeight : ih->biHeight));
        return g->h;
    }
    int bpp = ih->biBitCount ? ih->biBitCount : g->bpp;
    int stride = ((g->w * bpp + 31) / 32) * 4;
    if (start >= (uint32_t)g->h) return 0;
    if (start + n > (uint32_t)g->h) n = g->h - start;
    if (bpp == g->bpp && stride == g->stride) memcpy((uint8_t *)bits, g->bits + (size_t)start * g->stride, (size_t)n * stride);
    else memset(bits, 0, (size_t)n * stride);
    if (bpp <= 8) memcpy(bmi + 40, g->colors, (1 << bpp) * 4);
    return (int32_t)n;
}
API int32_t SetDIBits(uint32_t hdc, uint32_t hb, uint32_t start, uint32_t n, const void *bits, const uint8_t *bmi, uint32_t usage)
{
    (void)hdc; (void)usage; (void)bmi;
    Gdi *g = G(hb); if (!g || g->type != OBJ_BITMAP || !bits) return 0;
    if (start + n > (uint32_t)g->h) n = start < (uint32_t)g->h ? g->h - start : 0;
    memcpy(g->bits + (size_t)start * g->stride, bits, (size_t)n * g->stride);
    return (int32_t)n;
}
API uint32_t GetDIBColorTable(uint32_t hdc, uint32_t start, uint32_t n, uint32_t *out)
{
    DC *d = D(hdc); Gdi *g = d ? G(d->s.bitmap) : NULL; if (!g || !g->dib || g->bpp > 8) return 0;
    uint32_t max = 1u << g->bpp; if (start >= max) return 0; if (start + n > max) n = max - start;
    memcpy(out, g->colors + start, n * 4); return n;
}
API uint32_t SetDIBColorTable(uint32_t hdc, uint32_t start, uint32_t n, const uint32_t *in)
{
    DC *d = D(hdc); Gdi *g = d ? G(d->s.bitmap) : NULL; if (!g || !g->dib || g->bpp > 8) return 0;
    uint32_t max = 1u << g->bpp; if (start >= max) return 0; if (start + n > max) n = max - start;
    memcpy(g->colors + start, in, n * 4); return n;
}

API uint32_t CreateRectRgn(int32_t l, int32_t t, int32_t r, int32_t b) { Gdi *g; uint32_t h = gdi_new(OBJ_REGION, &g); g->rgn = (RECT){ l, t, r, b }; return h; }
API uint32_t CreateRectRgnIndirect(const RECT *r) { return CreateRectRgn(r->left, r->top, r->right, r->bottom); }
static int rgn_type(const RECT *r) { return r->right > r->left && r->bottom > r->top ? 2 : 1; }
API int32_t CombineRgn(uint32_t dst, uint32_t a, uint32_t b, int32_t mode)
{
    Gdi *d = G(dst), *ga = G(a), *gb = G(b); if (!d || !ga) return 0;
    RECT r = ga->rgn;
    if (gb && mode == 1) { if (gb->rgn.left > r.left) r.left = gb->rgn.left; if (gb->rgn.top > r.top) r.top = gb->rgn.top;
                           if (gb->rgn.right < r.right) r.right = gb->rgn.right; if (gb->rgn.bottom < r.bottom) r.bottom = gb->rgn.bottom;
                           if (r.right < r.left || r.bottom < r.top) r = (RECT){0, 0, 0, 0}; }
    else if (gb && (mode == 2 || mode == 3)) {
        if (rgn_type(&r) == 1) r = gb->rgn;
        else if (rgn_type(&gb->rgn) == 2) { if (gb->rgn.left < r.left) r.left = gb->rgn.left; if (gb->rgn.top < r.top) r.top = gb->rgn.top;
                  if (gb->rgn.right > r.right) r.right = gb->rgn.right; if (gb->rgn.bottom > r.bottom) r.bottom = gb->rgn.bottom; }
    }
    d->rgn = r;
    return rgn_type(&r) == 1 ? 1 : (mode == 4 || mode == 3) ? 3 : 2;
}
API int32_t GetRgnBox(uint32_t h, RECT *r) { Gdi *g = G(h); if (!g) return 0; *r = g->rgn; return rgn_type(r); }
API BOOL PtInRegion(uint32_t h, int32_t x, int32_t y) { Gdi *g = G(h); return g && x >= g->rgn.left && x < g->rgn.right && y >= g->rgn.top && y < g->rgn.bottom; }

typedef struct { uint16_t ver, n; uint32_t e[256]; } LOGPALETTE;
API uint32_t CreatePalette(const LOGPALETTE *lp)
{
    Gdi *g; uint32_t h = gdi_new(OBJ_PAL, &g);
    g->npal = lp->n > 256 ? 256 : lp->n; memcpy(g->pal, lp->e, g->npal * 4); return h;
}
API uint32_t CreateHalftonePalette(uint32_t hdc)
{
    (void)hdc; Gdi *g; uint32_t h = gdi_new(OBJ_PAL, &g); g->npal = 256;
    for (int i = 0; i < 256; i++) g->pal[i] = ((i % 6) * 51) | (((i / 6) % 6) * 51) << 8 | (((i / 36) % 6) * 51) << 16;
    return h;
}
API uint32_t GetPaletteEntries(uint32_t h, uint32_t start, uint32_t n, uint32_t *out)
{
    Gdi *g = G(h); if (!g || g->type != OBJ_PAL) return 0;
    if (!out) return (uint32_t)g->npal;
    if (start >= (uint32_t)g->npal) return 0; if (start + n > (uint32_t)g->npal) n = g->npal - start;
    memcpy(out, g->pal + start, n * 4); return n;
}
API uint32_t SetPaletteEntries(uint32_t h, uint32_t start, uint32_t n, const uint32_t *in)
{
    Gdi *g = G(h); if (!g || g->type != OBJ_PAL) return 0;
    if (start + n > 256) n = 256 - start; memcpy(g->pal + start, in, n * 4); if ((int)(start + n) > g->npal) g->npal = start + n; return n;
}
API uint32_t GetSystemPaletteEntries(uint32_t hdc, uint32_t s, uint32_t n, uint32_t *out) { (void)hdc; (void)s; (void)n; (void)out; return 0; }
API uint32_t SelectPalette(uint32_t hdc, uint32_t pal, BOOL bg) { (void)bg; DC *d = D(hdc); if (!d) return 0; uint32_t o = d->s.pal; if (G(pal)) d->s.pal = pal; return o; }
API uint32_t RealizePalette(uint32_t hdc) { (void)hdc; return 0; }
API BOOL UnrealizeObject(uint32_t h) { (void)h; return 1; }
API BOOL ResizePalette(uint32_t h, uint32_t n) { Gdi *g = G(h); if (!g) return 0; g->npal = n > 256 ? 256 : n; return 1; }

API uint32_t SelectObject(uint32_t hdc, uint32_t h)
{
    DC *d = D(hdc); Gdi *g = G(h);
    if (!d || !g) { errno = 6; return 0; }
    uint32_t old = 0;
    switch (g->type) {
    case OBJ_PEN: case OBJ_EXTPEN: old = d->s.pen; d->s.pen = h; break;
    case OBJ_BRUSH: old = d->s.brush; d->s.brush = h; break;
    case OBJ_FONT: old = d->s.font; d->s.font = h; break;
    case OBJ_BITMAP: if (d->kind != 2) return 0; old = d->s.bitmap; d->s.bitmap = h; break;
    case OBJ_REGION: d->s.clip = g->rgn; d->s.hasclip = 1; return (uint32_t)rgn_type(&g->rgn);
    case OBJ_PAL: old = d->s.pal; d->s.pal = h; break;
    }
    return old;
}
API uint32_t GetCurrentObject(uint32_t hdc, uint32_t type)
{
    DC *d = D(hdc); if (!d) return 0;
    switch (type) { case 1: return d->s.pen; case 2: return d->s.brush; case 5: return d->s.pal; case 6: return d->s.font; case 7: return d->s.bitmap; }
    return 0;
}
API BOOL DeleteObject(uint32_t h)
{
    Gdi *g = G(h); if (!g) return 0;
    if (g->stock) return 1;
    h_free(h);
    free(g->bits); free(g);
    return 1;
}
API uint32_t GetObjectType(uint32_t h) { Gdi *g = G(h); if (g) return g->type; return D(h) ? (D(h)->kind == 2 ? 10 : 3) : 0; }

API int32_t GetObject(uint32_t h, int32_t cb, void *buf)
{
    Gdi *g = G(h); if (!g) return 0;
    switch (g->type) {
    case OBJ_PEN: if (!buf) return sizeof(LOGPEN); if (cb < (int)sizeof(LOGPEN)) return 0; memcpy(buf, &g->pen, sizeof g->pen); return sizeof(LOGPEN);
    case OBJ_EXTPEN: if (!buf) return sizeof(EXTLOGPEN); if (cb >= (int)sizeof(EXTLOGPEN)) { memcpy(buf, &g->xpen, sizeof g->xpen); return sizeof(EXTLOGPEN); }
                     if (cb >= (int)sizeof(LOGPEN)) { memcpy(buf, &g->pen, sizeof g->pen); return sizeof(LOGPEN); } return 0;
    case OBJ_BRUSH: if (!buf) return sizeof(LOGBRUSH); if (cb < (int)sizeof(LOGBRUSH)) return 0; memcpy(buf, &g->brush, sizeof g->brush); return sizeof(LOGBRUSH);
    case OBJ_FONT: { if (!buf) return sizeof(LOGFONT); int n = cb < (int)sizeof(LOGFONT) ? cb : (int)sizeof(LOGFONT); memcpy(buf, &g->font, n); return n; }
    case OBJ_PAL: if (!buf) return 2; if (cb >= 4) *(int32_t *)buf = g->npal; else if (cb >= 2) *(uint16_t *)buf = (uint16_t)g->npal; return 2;
    case OBJ_BITMAP: {
        DIBSECTION ds; memset(&ds, 0, sizeof ds);
        ds.dsBm.bmType = 0; ds.dsBm.bmWidth = g->w; ds.dsBm.bmHeight = g->h; ds.dsBm.bmWidthBytes = g->dib ? ((g->w * g->bpp + 15) / 16) * 2 : g->stride;
        if (g->dib) ds.dsBm.bmWidthBytes = g->stride;
        ds.dsBm.bmPlanes = 1; ds.dsBm.bmBitsPixel = (uint16_t)g->bpp; ds.dsBm.bmBits = g->dib ? g->bits : NULL;
        if (g->dib) { ds.dsBmih = g->bmih; if (g->bpp == 16 || g->bpp == 32) { ds.dsBitfields[0] = 0xFF0000; ds.dsBitfields[1] = 0xFF00; ds.dsBitfields[2] = 0xFF; } }
        if (!buf) return g->dib ? (int)sizeof(DIBSECTION) : (int)sizeof(BITMAP);
        if (g->dib && cb >= (int)sizeof(DIBSECTION)) { memcpy(buf, &ds, sizeof ds); return sizeof(DIBSECTION); }
        if (cb >= (int)sizeof(BITMAP)) { memcpy(buf, &ds.dsBm, sizeof(BITMAP)); return sizeof(BITMAP); }
        if (cb >= 24) { memcpy(buf, &ds.dsBm, 24); return 24; }
        return 0;
    }
    }
    return 0;
}
API int32_t GetObjectA(uint32_t h, int32_t cb, void *buf) { return GetObject(h, cb, buf); }

/* ---- DC state ---- */
#define DCSET(name, field, type) API type name(uint32_t hdc, type v) { DC *d = D(hdc); if (!d) return 0; type o = (type)d->s.field; d->s.field = v; return o; }
DCSET(SetTextColor, textcolor, uint32_t)
DCSET(SetBkColor, bkcolor, uint32_t)
DCSET(SetBkMode, bkmode, int32_t)
DCSET(SetROP2, rop2, int32_t)
DCSET(SetMapMode, mapmode, int32_t)
DCSET(SetStretchBltMode, stretch, int32_t)
DCSET(SetTextAlign, align, uint32_t)
API uint32_t GetTextColor(uint32_t hdc) { DC *d = D(hdc); return d ? d->s.textcolor : 0xFFFFFFFF; }
API uint32_t GetBkColor(uint32_t hdc) { DC *d = D(hdc); return d ? d->s.bkcolor : 0xFFFFFFFF; }
API int32_t GetBkMode(uint32_t hdc) { DC *d = D(hdc); return d ? d->s.bkmode : 0; }
API int32_t GetROP2(uint32_t hdc) { DC *d = D(hdc); return d ? d->s.rop2 : 0; }
API int32_t GetMapMode(uint32_t hdc) { DC *d = D(hdc); return d ? d->s.mapmode : 0; }
#define SETPT(name, field) API BOOL name(uint32_t hdc, int32_t x, int32_t y, POINT *old) { DC *d = D(hdc); if (!d) return 0; \
    if ((uintptr_t)old > 0xFFFF) *old = d->s.field; d->s.field.x = x; d->s.field.y = y; return 1; }
SETPT(SetViewportOrgEx, vporg)
SETPT(SetWindowOrgEx, winorg)
SETPT(SetBrushOrgEx, brushorg)
SETPT(MoveToEx, pos)
API BOOL GetWindowOrgEx(uint32_t hdc, POINT *p) { DC *d = D(hdc); if (!d) return 0; *p = d->s.winorg; return 1; }
API BOOL GetViewportOrgEx(uint32_t hdc, POINT *p) { DC *d = D(hdc); if (!d) return 0; *p = d->s.vporg; return 1; }
API BOOL GetBrushOrgEx(uint32_t hdc, POINT *p) { DC *d = D(hdc); if (!d) return 0; *p = d->s.brushorg; return 1; }
API BOOL GetCurrentPositionEx(uint32_t hdc, POINT *p) { DC *d = D(hdc); if (!d) return 0; *p = d->s.pos; return 1; }
API BOOL GetDCOrgEx(uint32_t hdc, POINT *p)
{
    DC *d = D(hdc); if (!d) return 0; p->x = p->y = 0;
    if (d->hwnd && W(d->hwnd)) window_to_screen_origin(W(d->hwnd), p);
    return 1;
}
API BOOL OffsetViewportOrgEx(uint32_t hdc, int32_t x, int32_t y, POINT *old)
{ DC *d = D(hdc); if (!d) return 0; if ((uintptr_t)old > 0xFFFF) *old = d->s.vporg; d->s.vporg.x += x; d->s.vporg.y += y; return 1; }
API BOOL OffsetWindowOrgEx(uint32_t hdc, int32_t x, int32_t y, POINT *old)
{ DC *d = D(hdc); if (!d) return 0; if ((uintptr_t)old > 0xFFFF) *old = d->s.winorg; d->s.winorg.x += x; d->s.winorg.y += y; return 1; }
API BOOL SetViewportExtEx(uint32_t hdc, int32_t x, int32_t y, SIZE *old) { DC *d = D(hdc); if (!d) return 0; if ((uintptr_t)old > 0xFFFF) *old = d->s.vpext; d->s.vpext.cx = x; d->s.vpext.cy = y; return 1; }
API BOOL SetWindowExtEx(uint32_t hdc, int32_t x, int32_t y, SIZE *old) { DC *d = D(hdc); if (!d) return 0; if ((uintptr_t)old > 0xFFFF) *old = d->s.winext; d->s.winext.cx = x; d->s.winext.cy = y; return 1; }

API int32_t SaveDC(uint32_t hdc) { DC *d = D(hdc); if (!d || d->depth >= 32) return 0; d->stack[d->depth++] = d->s; return d->depth; }
API BOOL RestoreDC(uint32_t hdc, int32_t n)
{
    DC *d = D(hdc); if (!d) return 0;
    int target = n < 0 ? d->depth + n : n - 1;
    if (target < 0 || target >= d->depth) return 0;
    d->s = d->stack[target]; d->depth = target;
    return 1;
}

static void surface_rect(DC *d, RECT *r)
{
    r->left = r->top = 0; r->right = 1024; r->bottom = 768;
    if (d->kind == 1 && W(d->hwnd)) client_rect(W(d->hwnd), r);
    else if (d->kind == 2) { Gdi *b = G(d->s.bitmap); if (b) { r->right = b->w; r->bottom = b->h; } }
    else if (d->kind == 3) { r->right = 4760; r->bottom = 6779; }
}
static RECT dc_clip(DC *d)
{
    RECT s; surface_rect(d, &s);
    s.left -= d->s.vporg.x; s.right -= d->s.vporg.x; s.top -= d->s.vporg.y; s.bottom -= d->s.vporg.y;
    if (d->s.hasclip) return d->s.clip;
    return s;
}
API int32_t GetClipBox(uint32_t hdc, RECT *r) { DC *d = D(hdc); if (!d) return 0; *r = dc_clip(d); return rgn_type(r) == 1 ? 1 : d->s.hasclip == 2 ? 3 : 2; }
API int32_t IntersectClipRect(uint32_t hdc, int32_t l, int32_t t, int32_t r, int32_t b)
{
    DC *d = D(hdc); if (!d) return 0;
    RECT c = dc_clip(d);
    if (l > c.left) c.left = l; if (t > c.top) c.top = t; if (r < c.right) c.right = r; if (b < c.bottom) c.bottom = b;
    if (c.right < c.left) c.right = c.left; if (c.bottom < c.top) c.bottom = c.top;
    d->s.clip = c; if (!d->s.hasclip) d->s.hasclip = 1;
    return rgn_type(&c);
}
API int32_t ExcludeClipRect(uint32_t hdc, int32_t l, int32_t t, int32_t r, int32_t b)
{
    DC *d = D(hdc); if (!d) return 0;
    RECT c = dc_clip(d);
    if (l <= c.left && t <= c.top && r >= c.right && b >= c.bottom) { c.right = c.left; c.bottom = c.top; d->s.clip = c; d->s.hasclip = 2; return 1; }
    if (rgn_type(&c) == 1) return 1;
    d->s.clip = c; d->s.hasclip = 2;
    return 3;   /* COMPLEXREGION: the rectangle is cut out, the rest stays */
}
API int32_t SelectClipRgn(uint32_t hdc, uint32_t rgn)
{
    DC *d = D(hdc); if (!d) return 0;
    Gdi *g = G(rgn);
    if (!g) { d->s.hasclip = 0; RECT r = dc_clip(d); return rgn_type(&r); }
    d->s.clip = g->rgn; d->s.hasclip = 1; return rgn_type(&g->rgn);
}
API int32_t ExtSelectClipRgn(uint32_t hdc, uint32_t rgn, int32_t mode) { (void)mode; return SelectClipRgn(hdc, rgn); }
API int32_t GetClipRgn(uint32_t hdc, uint32_t rgn) { DC *d = D(hdc); Gdi *g = G(rgn); if (!d || !g || !d->s.hasclip) return 0; g->rgn = d->s.clip; return 1; }
API BOOL RectVisible(uint32_t hdc, const RECT *r)
{
    DC *d = D(hdc); if (!d) return 0; RECT c = dc_clip(d);
    return r->left < c.right && r->right > c.left && r->top < c.bottom && r->bottom > c.top;
}
API BOOL PtVisible(uint32_t hdc, int32_t x, int32_t y) { RECT r = { x, y, x + 1, y + 1 }; return RectVisible(hdc, &r); }

/* ---- text metrics ---- */
static LOGFONT *dc_font(uint32_t hdc) { init_stock(); DC *d = D(hdc); Gdi *g = G(d ? d->s.font : stock[13]); if (!g) g = G(stock[13]); return &g->font; }
static int em_of(const LOGFONT *lf, int dpi)
{
    int em = lf->lfHeight < 0 ? -lf->lfHeight : lf->lfHeight > 0 ? (lf->lfHeight * 11 + 6) / 13 : 11;
    (void)dpi; return em ? em : 11;
}
void text_metrics_for_dc(uint32_t hdc, TEXTMETRIC *tm)
{
    LOGFONT *lf = dc_font(hdc);
    int em = em_of(lf, 96);
    memset(tm, 0, sizeof *tm);
    tm->tmHeight = lf->lfHeight > 0 ? lf->lfHeight : (em * 13 + 5) / 11;
    tm->tmAscent = (tm->tmHeight * 10 + 6) / 13; tm->tmDescent = tm->tmHeight - tm->tmAscent;
    tm->tmInternalLeading = tm->tmHeight - em; if (tm->tmInternalLeading < 0) tm->tmInternalLeading = 0;
    tm->tmAveCharWidth = lf->lfWidth > 0 ? lf->lfWidth : (em * 6 + 5) / 11; if (tm->tmAveCharWidth < 1) tm->tmAveCharWidth = 1;
    tm->tmMaxCharWidth = tm->tmAveCharWidth * 2;
    tm->tmWeight = lf->lfWeight ? lf->lfWeight : 400;
    tm->tmDigitizedAspectX = tm->tmDigitizedAspectY = 96;
    tm->tmFirstChar = 32; tm->tmLastChar = 255; tm->tmDefaultChar = 31; tm->tmBreakChar = 32;
    tm->tmItalic = lf->lfItalic; tm->tmUnderlined = lf->lfUnderline; tm->tmStruckOut = lf->lfStrikeOut;
    tm->tmPitchAndFamily = 0x06 | 0x20; tm->tmCharSet = lf->lfCharSet;
}
API BOOL GetTextMetrics(uint32_t hdc, TEXTMETRIC *tm) { if (!D(hdc)) { memset(tm, 0, sizeof *tm); return 0; } text_metrics_for_dc(hdc, tm); return 1; }
/* count: characters (UTF-16 units) of s to measure, -1 = all */
static int nchars(const char *s, int count)
{
    int n = 0;
    for (int i = 0; s && s[i] && (count < 0 || n < count); ) {
        unsigned char c = s[i]; int len = c < 0x80 ? 1 : c < 0xE0 ? 2 : c < 0xF0 ? 3 : 4;
        i += len; n += len == 4 ? 2 : 1;
    }
    return n;
}
int text_width_dc(uint32_t hdc, const char *s, int count) { TEXTMETRIC tm; text_metrics_for_dc(hdc, &tm); return nchars(s, count) * tm.tmAveCharWidth; }
API BOOL GetTextExtentPoint32(uint32_t hdc, const char *s, int32_t n, SIZE *sz)
{
    TEXTMETRIC tm; text_metrics_for_dc(hdc, &tm);
    sz->cx = nchars(s, n) * tm.tmAveCharWidth; sz->cy = tm.tmHeight;
    return D(hdc) != NULL;
}
API BOOL GetTextExtentPoint(uint32_t hdc, const char *s, int32_t n, SIZE *sz) { return GetTextExtentPoint32(hdc, s, n, sz); }
API BOOL GetTextExtentExPoint(uint32_t hdc, const char *s, int32_t n, int32_t max, int32_t *fit, int32_t *dx, SIZE *sz)
{
    TEXTMETRIC tm; text_metrics_for_dc(hdc, &tm);
    int c = nchars(s, n);
    if (fit) *fit = tm.tmAveCharWidth ? (max / tm.tmAveCharWidth < c ? max / tm.tmAveCharWidth : c) : c;
    if (dx) for (int i = 0; i < c; i++) dx[i] = (i + 1) * tm.tmAveCharWidth;
    sz->cx = c * tm.tmAveCharWidth; sz->cy = tm.tmHeight; return 1;
}
API BOOL GetCharWidth32(uint32_t hdc, uint32_t a, uint32_t b, int32_t *w) { TEXTMETRIC tm; text_metrics_for_dc(hdc, &tm); for (uint32_t i = a; i <= b; i++) w[i - a] = tm.tmAveCharWidth; return 1; }
API BOOL GetCharWidth(uint32_t hdc, uint32_t a, uint32_t b, int32_t *w) { return GetCharWidth32(hdc, a, b, w); }
API uint32_t GetTextFace(uint32_t hdc, int32_t n, char *buf) { LOGFONT *lf = dc_font(hdc); if (buf && n > 0) snprintf(buf, n, "%s", lf->lfFaceName); return (uint32_t)strlen(lf->lfFaceName) + 1; }

/* ---- printing ---- */
typedef struct { int docs, pages; } PrintCounters;
static PrintCounters pc;
void print_log(const char *fmt, ...)
{
    const char *path = env("WIN32_STANDIN_PRINT_LOG"); if (!path) return;
    FILE *f = fopen(path, "a"); if (!f) return;
    va_list ap; va_start(ap, fmt); vfprintf(f, fmt, ap); va_end(ap);
    fputc('\n', f); fclose(f);
}
typedef struct { int32_t cbSize; const char *lpszDocName, *lpszOutput, *lpszDatatype; uint32_t fwType; } DOCINFO;   /* 40 */
API int32_t StartDoc(uint32_t hdc, const DOCINFO *di)
{
    DC *d = D(hdc); if (!d || d->kind != 3) return 0;
    pc.docs++; pc.pages = 0;     /* pages are counted per document */
    print_log("STARTDOC\t%d\t%s", pc.docs, di && di->lpszDocName ? di->lpszDocName : "");
    return pc.docs;
}
API int32_t StartPage(uint32_t hdc) { DC *d = D(hdc); if (!d || d->kind != 3) return 0; d->printer_page_open = 1; pc.pages++; print_log("STARTPAGE\t%d", pc.pages); return 1; }
API int32_t EndPage(uint32_t hdc) { DC *d = D(hdc); if (!d || d->kind != 3) return 0; d->printer_page_open = 0; print_log("ENDPAGE\t%d", pc.pages); return 1; }
API int32_t EndDoc(uint32_t hdc) { DC *d = D(hdc); if (!d || d->kind != 3) return 0; print_log("ENDDOC\t%d\tpages=%d", pc.docs, pc.pages); return 1; }
API int32_t AbortDoc(uint32_t hdc) { DC *d = D(hdc); if (!d) return 0; print_log("ABORTDOC\t%d", pc.docs); return 1; }
API int32_t SetAbortProc(uint32_t hdc, void *p) { (void)hdc; (void)p; return 1; }
static void log_text(uint32_t hdc, int x, int y, const char *s, int n)
{
    DC *d = D(hdc); if (!d || !s) return;
    int bytes = n < 0 ? (int)strlen(s) : utf8_count(s, n);
    if (d->kind == 1) wnd_note_drawn(d->hwnd, s, bytes);
    if (d->kind != 3) return;
    print_log("TEXT\t%d\t%d\t%.*s", x + d->s.vporg.x, y + d->s.vporg.y, bytes, s);
}

/* ---- drawing: succeeds, draws nothing ---- */
API BOOL ExtTextOut(uint32_t hdc, int32_t x, int32_t y, int32_t opt, const RECT *r, const char *s, int32_t n, const int32_t *dx)
{ (void)opt; (void)r; (void)dx; if (!D(hdc)) return 0; if (n > 0) log_text(hdc, x, y, s, n); return 1; }
API BOOL TextOut(uint32_t hdc, int32_t x, int32_t y, const char *s, int32_t n) { return ExtTextOut(hdc, x, y, 0, NULL, s, n, NULL); }

static int draw_text_calc(uint32_t hdc, const char *s, int n, RECT *r, uint32_t fmt)
{
    TEXTMETRIC tm; text_metrics_for_dc(hdc, &tm);
    int bytes = n < 0 ? (int)strlen(s ? s : "") : utf8_count(s, n);
    int width = r->right - r->left, lines = 0, maxw = 0;
    if (fmt & 0x20) { maxw = nchars(s, n) * tm.tmAveCharWidth; lines = 1; }   /* DT_SINGLELINE */
    else {
        int i = 0; lines = 0;
        while (i <= bytes) {
            int j = i; while (j < bytes && s[j] != '\n') j++;
            int len = j - i; if (len > 0 && s[i + len - 1] == '\r') len--;
            int w = 0, chars = 0;
            for (int k = i; k < i + len; k++) if (((unsigned char)s[k] & 0xC0) != 0x80) chars++;
            w = chars * tm.tmAveCharWidth;
            if ((fmt & 0x10) && width > 0 && w > width) {              /* DT_WORDBREAK */
                int per = width / tm.tmAveCharWidth; if (per < 1) per = 1;
                int nl = (chars + per - 1) / per; lines += nl; if (width > maxw) maxw = width;
            } else { lines++; if (w > maxw) maxw = w; }
            if (j >= bytes) break;
            i = j + 1;
        }
        if (!lines) lines = 1;
    }
    if (fmt & 0x400) { r->right = r->left + maxw; r->bottom = r->top + lines * tm.tmHeight; }   /* DT_CALCRECT */
    return lines * tm.tmHeight;
}
API int32_t DrawText(uint32_t hdc, const char *s, int32_t n, RECT *r, uint32_t fmt)
{
    if (!s) s = "";
    int h = draw_text_calc(hdc, s, n, r, fmt);
    if (!(fmt & 0x400)) log_text(hdc, r->left, r->top, s, n);
    return h;
}
API int32_t DrawTextEx(uint32_t hdc, char *s, int32_t n, RECT *r, uint32_t fmt, void *p) { (void)p; return DrawText(hdc, s, n, r, fmt); }

API int32_t FillRect(uint32_t hdc, const RECT *r, uint32_t br) { (void)r; (void)br; return D(hdc) != NULL; }
API int32_t FrameRect(uint32_t hdc, const RECT *r, uint32_t br) { (void)r; (void)br; return D(hdc) != NULL; }
API BOOL InvertRect(uint32_t hdc, const RECT *r) { (void)r; return D(hdc) != NULL; }
API BOOL DrawFocusRect(uint32_t hdc, const RECT *r) { (void)r; return D(hdc) != NULL; }
API BOOL DrawFrameControl(uint32_t hdc, RECT *r, uint32_t t, uint32_t s) { (void)r; (void)t; (void)s; return 1; }
API BOOL DrawEdge(uint32_t hdc, RECT *r, uint32_t edge, uint32_t fl)
{
    (void)hdc;
    if (fl & 0x2000) {                                   /* BF_ADJUST */
        int n = ((edge & 3) ? 1 : 0) + ((edge & 0xC) ? 1 : 0);
        if (fl & 0x8000) n = 1;                          /* BF_FLAT/MONO: one pixel */
        if (fl & 1) r->left += n; if (fl & 2) r->top += n; if (fl & 4) r->right -= n; if (fl & 8) r->bottom -= n;
    }
    return 1;
}
API BOOL LineTo(uint32_t hdc, int32_t x, int32_t y) { DC *d = D(hdc); if (!d) return 0; d->s.pos.x = x; d->s.pos.y = y; return 1; }
#define NODRAW(name, args) API BOOL name args { return 1; }
NODRAW(Rectangle, (uint32_t a, int32_t b, int32_t c, int32_t d, int32_t e))
NODRAW(Ellipse, (uint32_t a, int32_t b, int32_t c, int32_t d, int32_t e))
NODRAW(RoundRect, (uint32_t a, int32_t b, int32_t c, int32_t d, int32_t e, int32_t f, int32_t g))
NODRAW(Arc, (uint32_t a, int32_t b, int32_t c, int32_t d, int32_t e, int32_t f, int32_t g, int32_t h, int32_t i))
NODRAW(Chord, (uint32_t a, int32_t b, int32_t c, int32_t d, int32_t e, int32_t f, int32_t g, int32_t h, int32_t i))
NODRAW(Pie, (uint32_t a, int32_t b, int32_t c, int32_t d, int32_t e, int32_t f, int32_t g, int32_t h, int32_t i))
NODRAW(Polygon, (uint32_t a, const POINT *p, int32_t n))
NODRAW(Polyline, (uint32_t a, const POINT *p, int32_t n))
NODRAW(PolyBezier, (uint32_t a, const POINT *p, uint32_t n))
NODRAW(PolyPolyline, (uint32_t a, const POINT *p, const uint32_t *c, uint32_t n))
NODRAW(ExtFloodFill, (uint32_t a, int32_t x, int32_t y, uint32_t c, uint32_t t))
NODRAW(PatBlt, (uint32_t a, int32_t x, int32_t y, int32_t w, int32_t h, uint32_t rop))
NODRAW(BitBlt, (uint32_t a, int32_t x, int32_t y, int32_t w, int32_t h, uint32_t s, int32_t xs, int32_t ys, uint32_t rop))
NODRAW(StretchBlt, (uint32_t a, int32_t x, int32_t y, int32_t w, int32_t h, uint32_t s, int32_t xs, int32_t ys, int32_t ws, int32_t hs, uint32_t rop))
NODRAW(MaskBlt, (uint32_t a, int32_t x, int32_t y, int32_t w, int32_t h, uint32_t s, int32_t xs, int32_t ys, uint32_t m, int32_t xm, int32_t ym, uint32_t rop))
NODRAW(GdiFlush, (void))
NODRAW(PlayEnhMetaFile, (uint32_t a, uint32_t b, const RECT *r))
NODRAW(FillRgn, (uint32_t a, uint32_t b, uint32_t c))
NODRAW(FrameRgn, (uint32_t a, uint32_t b, uint32_t c, int32_t w, int32_t h))
API BOOL PolyBezierTo(uint32_t hdc, const POINT *p, uint32_t n) { DC *d = D(hdc); if (!d) return 0; if (n) d->s.pos = p[n - 1]; return 1; }
API int32_t StretchDIBits(uint32_t a, int32_t x, int32_t y, int32_t w, int32_t h, int32_t xs, int32_t ys, int32_t ws, int32_t hs, const void *bits, const void *bi, uint32_t u, uint32_t rop)
{ (void)a; (void)x; (void)y; (void)w; (void)xs; (void)ys; (void)ws; (void)bits; (void)bi; (void)u; (void)rop; return hs > 0 ? hs : -hs; (void)h; }
API int32_t SetDIBitsToDevice(uint32_t a, int32_t x, int32_t y, uint32_t w, uint32_t h, int32_t xs, int32_t ys, uint32_t s, uint32_t n, const void *b, const void *bi, uint32_t u)
{ (void)a; (void)x; (void)y; (void)w; (void)h; (void)xs; (void)ys; (void)s; (void)b; (void)bi; (void)u; return (int32_t)n; }

static Gdi *dc_bitmap(uint32_t hdc) { DC *d = D(hdc); if (!d || d->kind != 2) return NULL; Gdi *g = G(d->s.bitmap); return g && g->bits && g->bpp >= 24 ? g : NULL; }
API uint32_t SetPixel(uint32_t hdc, int32_t x, int32_t y, uint32_t c)
{
    Gdi *g = dc_bitmap(hdc);
    DC *d = D(hdc); if (!d) return 0xFFFFFFFF;
    x += d->s.vporg.x; y += d->s.vporg.y;
    if (!g || x < 0 || y < 0 || x >= g->w || y >= g->h) return c;
    int row = (g->dib && g->bmih.biHeight > 0) ? g->h - 1 - y : y;
    uint8_t *p = g->bits + (size_t)row * g->stride + x * (g->bpp / 8);
    p[0] = (c >> 16) & 0xFF; p[1] = (c >> 8) & 0xFF; p[2] = c & 0xFF;
    return c;
}
API uint32_t GetPixel(uint32_t hdc, int32_t x, int32_t y)
{
    Gdi *g = dc_bitmap(hdc);
    DC *d = D(hdc); if (!d) return 0xFFFFFFFF;
    x += d->s.vporg.x; y += d->s.vporg.y;
    if (!g || x < 0 || y < 0 || x >= g->w || y >= g->h) return 0xFFFFFFFF;
    int row = (g->dib && g->bmih.biHeight > 0) ? g->h - 1 - y : y;
    uint8_t *p = g->bits + (size_t)row * g->stride + x * (g->bpp / 8);
    return p[2] | (p[1] << 8) | (p[0] << 16);
}

/* ---- fonts enumeration ---- */
typedef int32_t (*FONTENUMPROC)(const LOGFONT *, const TEXTMETRIC *, uint32_t, int32_t);
static const char *font_names[] = { "MS Sans Serif", "Arial", "Courier New", "Tahoma", "Times New Roman", "Verdana", "MS Shell Dlg" };
static int32_t enum_fonts(uint32_t hdc, const char *only, FONTENUMPROC cb, int32_t lp)
{
    int32_t r = 1;
    LOGFONT *lf = lowalloc(sizeof *lf); TEXTMETRIC *tm = lowalloc(sizeof *tm);
    for (size_t i = 0; i < sizeof font_names / sizeof *font_names && r; i++) {
        if (only && *only && strcasecmp(only, font_names[i])) continue;
        make_font(lf, -11, 400, font_names[i]);
        text_metrics_for_dc(hdc, tm);
        r = cb(lf, tm, 4 /*TRUETYPE_FONTTYPE*/, lp);
    }
    free(lf); free(tm);
    return r;
}
API int32_t EnumFonts(uint32_t hdc, const char *face, FONTENUMPROC cb, int32_t lp) { return cb ? enum_fonts(hdc, (uintptr_t)face > 0xFFFF ? face : NULL, cb, lp) : 0; }
API BOOL EnumFontFamiliesEx(uint32_t hdc, const LOGFONT *lf, FONTENUMPROC cb, int32_t lp, uint32_t fl) { (void)fl; return cb ? enum_fonts(hdc, lf ? lf->lfFaceName : NULL, cb, lp) : 0; }
API BOOL EnumFontFamilies(uint32_t hdc, const char *face, FONTENUMPROC cb, int32_t lp) { return EnumFonts(hdc, face, cb, lp); }

/* ---- metafiles: none ---- */
API uint32_t CopyEnhMetaFile(uint32_t h, const void *p) { (void)h; (void)p; return 0; }
API BOOL DeleteEnhMetaFile(uint32_t h) { (void)h; return 1; }
API uint32_t GetEnhMetaFileBits(uint32_t h, uint32_t n, void *p) { (void)h; (void)n; (void)p; return 0; }
API uint32_t GetEnhMetaFileDescription(uint32_t h, uint32_t n, void *p) { (void)h; (void)n; (void)p; return 0; }
API uint32_t GetEnhMetaFileHeader(uint32_t h, uint32_t n, void *p) { (void)h; (void)n; (void)p; return 0; }
API uint32_t GetEnhMetaFilePaletteEntries(uint32_t h, uint32_t n, void *p) { (void)h; (void)n; (void)p; return 0; }
API uint32_t GetWinMetaFileBits(uint32_t h, uint32_t n, void *p, int32_t m, uint32_t dc) { (void)h; (void)n; (void)p; (void)m; (void)dc; return 0; }
API uint32_t SetEnhMetaFileBits(uint32_t n, const void *p) { (void)n; (void)p; return 0; }
API uint32_t SetWinMetaFileBits(uint32_t n, const void *p, uint32_t dc, const void *mp) { (void)n; (void)p; (void)dc; (void)mp; return 0; }
API uint32_t CreateEnhMetaFile(uint32_t dc, const char *f, const RECT *r, const char *d) { (void)dc; (void)f; (void)r; (void)d; return 0; }
API uint32_t CloseEnhMetaFile(uint32_t dc) { (void)dc; return 0; }

/* msimg32 */
API BOOL GradientFill(uint32_t hdc, const void *v, uint32_t nv, const void *m, uint32_t nm, uint32_t mode) { (void)hdc; (void)v; (void)nv; (void)m; (void)nm; (void)mode; return 1; }
API BOOL AlphaBlend(uint32_t a, int32_t b, int32_t c, int32_t d, int32_t e, uint32_t f, int32_t g, int32_t h, int32_t i, int32_t j, uint32_t k)
{ (void)a; (void)b; (void)c; (void)d; (void)e; (void)f; (void)g; (void)h; (void)i; (void)j; (void)k; return 1; }
API BOOL TransparentBlt(uint32_t a, int32_t b, int32_t c, int32_t d, int32_t e, uint32_t f, int32_t g, int32_t h, int32_t i, int32_t j, uint32_t k)
{ (void)a; (void)b; (void)c; (void)d; (void)e; (void)f; (void)g; (void)h; (void)i; (void)j; (void)k; return 1; }
