/* CharPad1 engine: pixels of a character. In a multi-colour cell a pixel is a bit pair (pen 0..3),
   addressed by any of its two columns; in a hires cell pen 0 clears the bit and any other sets it. */
#include "CharPad1.h"

static int shift_of(int x, int multi) { return multi ? 6 - (x & 6) : 7 - x; }

static int get_pixel(const uint8_t *row, int x, int multi)
{
    return (*row >> shift_of(x, multi)) & (multi ? 3 : 1);
}

static void put_pixel(uint8_t *row, int x, int pen, int multi)
{
    int s = shift_of(x, multi), mask = (multi ? 3 : 1) << s;
    *row = (*row & ~mask) | (((multi ? pen : pen != 0) << s) & mask);
}

/* A size x size block of pixels from (x, y), clipped at the character's right and bottom edges. */
EXPORT void CharArray_PaintPixel(C64_CharArray *chars, uint32_t chr, int x, int y, int pen, uint8_t multi, int size)
{
    int w = multi ? 2 : 1, i, j;
    x &= multi ? 6 : 7;
    for (j = y; j < y + size && j < 8; j++)
        for (i = x; i < x + size * w && i < 8; i += w)
            put_pixel(chars->Data + chr * 8 + j, i, pen, multi);
}

static void fill(uint8_t *data, int x, int y, int old, int pen, int multi)
{
    int w = multi ? 2 : 1;
    if (x < 0 || x > 7 || y < 0 || y > 7 || get_pixel(data + y, x, multi) != old) return;
    put_pixel(data + y, x, pen, multi);
    fill(data, x - w, y, old, pen, multi);
    fill(data, x + w, y, old, pen, multi);
    fill(data, x, y - 1, old, pen, multi);
    fill(data, x, y + 1, old, pen, multi);
}

/* Fills the area of (x, y)'s value joined to it by edges with the pen's value. */
EXPORT void CharArray_FloodFill(C64_CharArray *chars, uint32_t chr, int x, int y, int pen, uint8_t multi)
{
    uint8_t *data = chars->Data + chr * 8;
    int old = get_pixel(data + y, x, multi);
    if (old != (multi ? pen : pen != 0))
        fill(data, x & (multi ? 6 : 7), y, old, pen, multi);
}
