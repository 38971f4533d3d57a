/* CharPad1 engine: the Edit menu on the selected characters (target 0), tiles (1) or map rectangle (2). */
#include "CharPad1.h"

enum { SCROLL_UP, SCROLL_DOWN, SCROLL_LEFT, SCROLL_RIGHT, FLIP_LR, FLIP_TB, REFLECT_LR, REFLECT_TB, NEGATIVE, SWAP };

static void range(uint32_t a, uint32_t b, uint32_t *lo, uint32_t *hi) { *lo = a < b ? a : b; *hi = a < b ? b : a; }

static void sel_range(C64_CharProject *prj, int target, uint32_t *lo, uint32_t *hi)
{
    if (target == 0) range(prj->CharArray->Selected, prj->CharArray->SelEnd, lo, hi);
    else range(prj->TileArray->Selected, prj->TileArray->SelEnd, lo, hi);
}

/* One operation on a w x h grid of units (pixels, bit pairs or map cells), rows stride apart. */
static void grid_op(uint16_t *g, int w, int h, int stride, int op, int mask, int a, int b)
{
    uint16_t t[MAX_MAP_DIM], v;
    int x, y;
    if (op == SCROLL_UP || op == SCROLL_DOWN) {
        int from = op == SCROLL_UP ? 0 : h - 1, step = op == SCROLL_UP ? 1 : -1;
        memcpy(t, g + from * stride, w * 2);
        for (y = from; y != h - 1 - from; y += step) memcpy(g + y * stride, g + (y + step) * stride, w * 2);
        memcpy(g + (h - 1 - from) * stride, t, w * 2);
    }
    for (y = 0; y < h; y++) {
        uint16_t *r = g + y * stride;
        if (op == SCROLL_LEFT) { v = r[0]; memmove(r, r + 1, (w - 1) * 2); r[w - 1] = v; }
        if (op == SCROLL_RIGHT) { v = r[w - 1]; memmove(r + 1, r, (w - 1) * 2); r[0] = v; }
        for (x = 0; x < w / 2; x++) {
            if (op == FLIP_LR) { v = r[x]; r[x] = r[w - 1 - x]; r[w - 1 - x] = v; }
            if (op == REFLECT_LR) r[w - 1 - x] = r[x];
        }
        for (x = 0; x < w; x++) {
            if (op == NEGATIVE) r[x] ^= mask;
            if (op == SWAP) r[x] = r[x] == a ? b : r[x] == b ? a : r[x];
        }
    }
    for (y = 0; y < h / 2; y++) {
        uint16_t *r1 = g + y * stride, *r2 = g + (h - 1 - y) * stride;
        if (op == FLIP_TB) { memcpy(t, r1, w * 2); memcpy(r1, r2, w * 2); memcpy(r2, t, w * 2); }
        if (op == REFLECT_TB) memcpy(r2, r1, w * 2);
    }
}

/* Runs op on the pixels of a cw x ch block of characters, in units of s bits (2 = multi-colour pairs). */
static void block_op(uint8_t *data, const uint16_t *cells, int cw, int ch, int s, int op, int a, int b)
{
    uint16_t g[64 * 64];
    int n = cw * 8 / s, mask = (1 << s) - 1, x, y;
    for (y = 0; y < ch * 8; y++)
        for (x = 0; x < n; x++) {
            uint8_t *p = data + cells[(y / 8) * cw + x * s / 8] * 8 + y % 8;
            g[y * n + x] = (*p >> (8 - s - x * s % 8)) & mask;
        }
    grid_op(g, n, ch * 8, n, op, mask, a, b);
    for (y = 0; y < ch * 8; y++)
        for (x = 0; x < n; x++) {
            uint8_t *p = data + cells[(y / 8) * cw + x * s / 8] * 8 + y % 8;
            int sh = 8 - s - x * s % 8;
            *p = (*p & ~(mask << sh)) | (g[y * n + x] << sh);
        }
}

/* The unit of a block of n cells of tile (-1: none): bit pairs for SWAP or when a cell is multi-colour, else bits. */
static int unit(const C64_CharProject *prj, const uint16_t *cells, int n, int tile, int op)
{
    int s = op == SWAP ? 2 : 1;
    while (n--) if (Cell_PixelWidth(prj, cells[n], tile) == 2) s = 2;
    return s;
}

/* Pixel work on each selected character or tile, cell work on the map selection; a and b are the bit pairs SWAP exchanges. */
EXPORT void Edit_Transform(C64_CharProject *prj, int target, int op, int a, int b)
{
    C64_TileArray *t = prj->TileArray;
    C64_TileMap *m = prj->Map;
    uint32_t lo, hi, i, n = t->Width * t->Height;
    if (target == 2) {
        if (m->SelW && m->SelH) grid_op(m->Data + m->SelY * m->Width + m->SelX, m->SelW, m->SelH, m->Width, op, 0, 0, 0);
        return;
    }
    sel_range(prj, target, &lo, &hi);
    for (i = lo; i <= hi; i++) {
        uint16_t c = i;
        if (target == 0) block_op(prj->CharArray->Data, &c, 1, 1, unit(prj, &c, 1, -1, op), op, a, b);
        else block_op(prj->CharArray->Data, t->Data + i * n, t->Width, t->Height, unit(prj, t->Data + i * n, n, i, op), op, a, b);
    }
}

EXPORT void Edit_SelectAll(C64_CharProject *prj, int target)
{
    C64_TileMap *m = prj->Map;
    if (target == 0) { prj->CharArray->Selected = 0; prj->CharArray->SelEnd = prj->CharArray->Quantity - 1; }
    if (target == 1) { prj->TileArray->Selected = 0; prj->TileArray->SelEnd = prj->TileArray->Quantity - 1; }
    if (target == 2) { m->SelX = m->SelY = 0; m->SelW = m->Width; m->SelH = m->Height; }
}

/* Blanks the selected characters' pixels, sets the selected tiles' cells or the map selection to 0. */
EXPORT void Edit_Clear(C64_CharProject *prj, int target)
{
    C64_TileArray *t = prj->TileArray;
    C64_TileMap *m = prj->Map;
    uint32_t lo, hi, y;
    if (target == 2) {
        for (y = 0; y < m->SelH; y++) memset(m->Data + (m->SelY + y) * m->Width + m->SelX, 0, m->SelW * 2);
        return;
    }
    sel_range(prj, target, &lo, &hi);
    if (target == 0) memset(prj->CharArray->Data + lo * 8, 0, (hi - lo + 1) * 8);
    else memset(t->Data + lo * t->Width * t->Height, 0, (hi - lo + 1) * t->Width * t->Height * 2);
}

static void swap_bytes(uint8_t *p, uint8_t *q, uint32_t n)
{
    uint8_t v;
    while (n--) { v = *p; *p++ = *q; *q++ = v; }
}

/* Reverses the order of the selected characters (pixels and attribs) or tiles (cells and colour). */
EXPORT void Edit_ReverseOrder(C64_CharProject *prj, int target)
{
    C64_CharArray *c = prj->CharArray;
    C64_TileArray *t = prj->TileArray;
    uint32_t lo, hi, cells = t->Width * t->Height;
    sel_range(prj, target, &lo, &hi);
    for (; lo < hi; lo++, hi--) {
        if (target == 0) { swap_bytes(c->Data + lo * 8, c->Data + hi * 8, 8); swap_bytes(c->Attribs + lo, c->Attribs + hi, 1); }
        else { swap_bytes((uint8_t *)(t->Data + lo * cells), (uint8_t *)(t->Data + hi * cells), cells * 2); swap_bytes(t->Colours + lo, t->Colours + hi, 1); }
    }
}

EXPORT void CharArray_CopySelection(C64_CharArray *chars, C64_CharArray *buf)
{
    uint32_t lo, hi;
    range(chars->Selected, chars->SelEnd, &lo, &hi);
    CharArray_Resize(buf, hi - lo + 1);
    memcpy(buf->Data, chars->Data + lo * 8, buf->Quantity * 8);
    memcpy(buf->Attribs, chars->Attribs + lo, buf->Quantity);
}

/* Writes the buffer's characters from the first selected one on, as far as the set reaches. */
EXPORT void CharArray_PasteSelection(C64_CharArray *chars, C64_CharArray *buf)
{
    uint32_t lo, hi, i;
    range(chars->Selected, chars->SelEnd, &lo, &hi);
    for (i = 0; i < buf->Quantity && lo + i < chars->Quantity; i++) {
        memcpy(chars->Data + (lo + i) * 8, buf->Data + i * 8, 8);
        chars->Attribs[lo + i] = buf->Attribs[i];
    }
}

/* Copies the selected tiles' cells and colours into buf, and their pixels and attribs into xbuf. */
EXPORT void TileArray_CopySelection(C64_CharProject *prj, C64_TileArray *buf, C64_XTileArray *xbuf)
{
    C64_CharArray *c = prj->CharArray;
    C64_TileArray *t = prj->TileArray;
    uint32_t lo, hi, cells = t->Width * t->Height, n, i;
    range(t->Selected, t->SelEnd, &lo, &hi);
    n = (hi - lo + 1) * cells;
    TileArray_Resize(buf, hi - lo + 1, t->Width, t->Height);
    memcpy(buf->Data, t->Data + lo * cells, n * 2);
    memcpy(buf->Colours, t->Colours + lo, buf->Quantity);
    free(xbuf->CharData); free(xbuf->Attribs); free(xbuf->Colours);
    xbuf->CharData = malloc(n * 8); xbuf->Attribs = malloc(n); xbuf->Colours = malloc(buf->Quantity);
    xbuf->Quantity = buf->Quantity; xbuf->Width = t->Width; xbuf->Height = t->Height;
    for (i = 0; i < n; i++) {
        memcpy(xbuf->CharData + i * 8, c->Data + buf->Data[i] * 8, 8);
        xbuf->Attribs[i] = c->Attribs[buf->Data[i]];
    }
    memcpy(xbuf->Colours, buf->Colours, buf->Quantity);
}

/* Writes the buffer's tiles from the first selected one on: their cells (buf), or their pixels into
   the characters the cells already show (xbuf, when buf is NULL). Tiles of another size give their
   top-left part. */
EXPORT void TileArray_PasteSelection(C64_CharProject *prj, C64_TileArray *buf, C64_XTileArray *xbuf)
{
    C64_CharArray *c = prj->CharArray;
    C64_TileArray *t = prj->TileArray;
    uint32_t lo, hi, i, x, y, q = buf ? buf->Quantity : xbuf->Quantity;
    uint32_t bw = buf ? buf->Width : xbuf->Width, bh = buf ? buf->Height : xbuf->Height;
    range(t->Selected, t->SelEnd, &lo, &hi);
    for (i = 0; i < q && lo + i < t->Quantity; i++) {
        for (y = 0; y < bh && y < t->Height; y++)
            for (x = 0; x < bw && x < t->Width; x++) {
                uint16_t *cell = t->Data + ((lo + i) * t->Height + y) * t->Width + x;
                uint32_t k = (i * bh + y) * bw + x;
                if (buf) *cell = buf->Data[k];
                else { memcpy(c->Data + *cell * 8, xbuf->CharData + k * 8, 8); c->Attribs[*cell] = xbuf->Attribs[k]; }
            }
        t->Colours[lo + i] = buf ? buf->Colours[i] : xbuf->Colours[i];
    }
}

EXPORT void TileMap_CopySelection(C64_TileMap *map, C64_TileMap *buf)
{
    uint32_t y;
    TileMap_Resize(buf, map->SelW, map->SelH);
    for (y = 0; y < map->SelH; y++) memcpy(buf->Data + y * buf->Width, map->Data + (map->SelY + y) * map->Width + map->SelX, map->SelW * 2);
}

/* Writes the buffer's cells with their top-left at the selection's top-left, as far as the map reaches. */
EXPORT void TileMap_PasteSelection(C64_TileMap *map, C64_TileMap *buf)
{
    uint32_t x, y;
    for (y = 0; y < buf->Height && map->SelY + y < map->Height; y++)
        for (x = 0; x < buf->Width && map->SelX + x < map->Width; x++)
            map->Data[(map->SelY + y) * map->Width + map->SelX + x] = buf->Data[y * buf->Width + x];
}
