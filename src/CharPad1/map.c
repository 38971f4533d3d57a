/* CharPad1 engine: map tools. */
#include "CharPad1.h"

/* Gives value to the cell (x, y) and every cell joined to it (left, right, up, down) through
   cells of its value; returns 1 when cells changed. */
EXPORT uint8_t TileMap_FloodFill(C64_TileMap *map, uint32_t x, uint32_t y, uint16_t value)
{
    uint32_t w = map->Width, cells = w * map->Height, size = 64, n = 0, c, next[4];
    uint32_t *stack;
    uint16_t old = map->Data[y * w + x];
    int k;
    if (old == value) return 0;
    stack = malloc(size * sizeof(uint32_t));
    map->Data[y * w + x] = value;
    stack[n++] = y * w + x;
    while (n) {
        c = stack[--n];
        k = 0;
        if (c % w > 0) next[k++] = c - 1;
        if (c % w + 1 < w) next[k++] = c + 1;
        if (c >= w) next[k++] = c - w;
        if (c + w < cells) next[k++] = c + w;
        while (k--)
            if (map->Data[next[k]] == old) {
                map->Data[next[k]] = value;
                if (n == size) stack = realloc(stack, (size *= 2) * sizeof(uint32_t));
                stack[n++] = next[k];
            }
    }
    free(stack);
    return 1;
}
