/* CharPad1 engine: painting the pixels of characters laid out in a grid of cells (a tile's cells,
   or one character as a 1 x 1 grid). x, y count pixels over the whole grid. A pixel's value is a
   pen: in a multi-colour cell the bit pair under it (0..3, two columns wide); in a hires cell 3
   when its bit is set, else 0 (pen 0 clears the bit, any other pen sets it). */
#include "CharPad1.h"

typedef struct {
    C64_CharProject *prj;
    const uint16_t *cells;
    int w, h, tile;
} Grid;

/* The width in columns of a pixel of character chr in a cell of tile (-1: none): 2 in a multi-colour cell. */
int Cell_PixelWidth(const C64_CharProject *p, uint32_t chr, int tile)
{
    int col = p->CharacterColorMode == 2 ? p->CharArray->Attribs[chr] & 15
        : p->CharacterColorMode == 1 && tile >= 0 ? p->TileArray->Colours[tile] & 15 : p->cibuf[18];
    return p->MulticolourMode && col >= 8 ? 2 : 1;
}

/* The pixel's row byte, its bit shift and its width in columns (2 in a multi-colour cell). */
static uint8_t *locate(const Grid *g, int x, int y, int *shift, int *width)
{
    uint32_t chr = g->cells[(y / 8) * g->w + x / 8];
    *width = Cell_PixelWidth(g->prj, chr, g->tile);
    *shift = 8 - *width - (x % 8 & ~(*width - 1));
    return g->prj->CharArray->Data + chr * 8 + y % 8;
}

static int get(const Grid *g, int x, int y)
{
    int s, wd;
    int v = (*locate(g, x, y, &s, &wd) >> s) & (wd == 2 ? 3 : 1);
    return wd == 2 ? v : v * 3;
}

static void put(const Grid *g, int x, int y, int pen, int *width)
{
    int shift;
    uint8_t *row = locate(g, x, y, &shift, width);
    int mask = (*width == 2 ? 3 : 1) << shift;
    *row = (*row & ~mask) | (((*width == 2 ? pen : pen != 0) << shift) & mask);
}

/* A size x size block of pixels (pairs in multi-colour cells) from (x, y), clipped at the grid's
   right and bottom edges. */
EXPORT void CharGrid_PaintPixel(C64_CharProject *prj, const uint16_t *cells, int w, int h, int tile,
    int x, int y, int pen, int size)
{
    Grid g = { prj, cells, w, h, tile };
    int i, j, px, wd;
    for (j = y; j < y + size && j < h * 8; j++)
        for (i = 0, px = x; i < size && px < w * 8; i++, px += wd) {
            put(&g, px, j, pen, &wd);
            px &= ~(wd - 1);
        }
}

/* Fills the area of (x, y)'s value joined to it by edges, across the grid's cells, with the pen. */
EXPORT void CharGrid_FloodFill(C64_CharProject *prj, const uint16_t *cells, int w, int h, int tile,
    int x, int y, int pen)
{
    Grid g = { prj, cells, w, h, tile };
    uint8_t seen[64][64] = { { 0 } };
    int stack[64 * 64], n = 0, old = get(&g, x, y), k, wd, nx, ny;
    seen[y][x] = 1;
    stack[n++] = y * 64 + x;
    while (n > 0) {
        n--;
        x = stack[n] % 64; y = stack[n] / 64;
        put(&g, x, y, pen, &wd);
        x &= ~(wd - 1);
        for (k = 0; k < wd; k++)
            seen[y][x + k] = 1;
        /* left, right, then above and below each column of the pixel */
        for (k = 0; k < 2 + 2 * wd; k++) {
            nx = k == 0 ? x - 1 : k == 1 ? x + wd : x + (k - 2) / 2;
            ny = k < 2 ? y : k % 2 ? y + 1 : y - 1;
            if (nx < 0 || ny < 0 || nx >= w * 8 || ny >= h * 8 || seen[ny][nx] || get(&g, nx, ny) != old)
                continue;
            seen[ny][nx] = 1;
            stack[n++] = ny * 64 + nx;
        }
    }
}
