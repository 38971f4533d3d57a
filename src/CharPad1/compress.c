/* CharPad1 engine: compressing and decompressing the character and tile sets. */
#include "CharPad1.h"

/* The character set becomes the old characters order[0..n-1]. */
static void chars_take(C64_CharArray *c, const uint32_t *order, uint32_t n)
{
    uint8_t *data = malloc(n * 8), *attribs = malloc(n);
    uint32_t j;
    for (j = 0; j < n; j++) {
        memcpy(data + j * 8, c->Data + order[j] * 8, 8);
        attribs[j] = c->Attribs[order[j]];
    }
    free(c->Data); free(c->Attribs);
    c->Data = data; c->Attribs = attribs; c->Quantity = n;
}

/* The tile set becomes the old tiles order[0..n-1]. */
static void tiles_take(C64_TileArray *t, const uint32_t *order, uint32_t n)
{
    uint32_t cells = t->Width * t->Height, j;
    uint16_t *data = malloc((size_t)n * cells * 2);
    uint8_t *colours = malloc(n);
    for (j = 0; j < n; j++) {
        memcpy(data + j * cells, t->Data + order[j] * cells, cells * 2);
        colours[j] = t->Colours[order[j]];
    }
    free(t->Data); free(t->Colours);
    t->Data = data; t->Colours = colours; t->Quantity = n;
}

/* References to characters (tile cells, or map cells with the tile system off) become remap[ref]. */
static void remap_chars(C64_CharProject *prj, const uint32_t *remap)
{
    uint32_t i, n;
    uint16_t *d;
    if (prj->TileMode) { d = prj->TileArray->Data; n = prj->TileArray->Quantity * prj->TileArray->Width * prj->TileArray->Height; }
    else { d = prj->Map->Data; n = prj->Map->Width * prj->Map->Height; }
    for (i = 0; i < n; i++) d[i] = remap[d[i]];
}

static void remap_map(C64_CharProject *prj, const uint32_t *remap)
{
    uint32_t i;
    for (i = 0; i < prj->Map->Width * prj->Map->Height; i++) prj->Map->Data[i] = remap[prj->Map->Data[i]];
}

static void finish(C64_CharProject *prj)
{
    prj->cset_compressed = 1;
    CharProject_InitRuntime(prj);
}

static int same_char(const C64_CharArray *c, uint32_t a, uint32_t b)
{
    return memcmp(c->Data + a * 8, c->Data + b * 8, 8) == 0 && c->Attribs[a] == c->Attribs[b];
}

static int same_tile(const C64_TileArray *t, uint32_t a, uint32_t b)
{
    uint32_t cells = t->Width * t->Height;
    return memcmp(t->Data + a * cells, t->Data + b * cells, cells * 2) == 0 && t->Colours[a] == t->Colours[b];
}

EXPORT void CharProject_RemoveDuplicateChars(C64_CharProject *prj)
{
    C64_CharArray *c = prj->CharArray;
    uint32_t *order = malloc(c->Quantity * 4), *remap = malloc(MAX_CHARS * 4), i, j, n = 0;
    for (i = 0; i < c->Quantity; i++) {
        for (j = 0; j < n && !same_char(c, order[j], i); j++) ;
        if (j == n) order[n++] = i;
        remap[i] = j;
    }
    remap_chars(prj, remap);
    chars_take(c, order, n);
    free(order); free(remap);
    finish(prj);
}

EXPORT void CharProject_RemoveDuplicateTiles(C64_CharProject *prj)
{
    C64_TileArray *t = prj->TileArray;
    uint32_t *order, *remap, i, j, n = 0;
    if (!prj->TileMode) return;
    order = malloc(t->Quantity * 4); remap = malloc(MAX_TILES * 4);
    for (i = 0; i < t->Quantity; i++) {
        for (j = 0; j < n && !same_tile(t, order[j], i); j++) ;
        if (j == n) order[n++] = i;
        remap[i] = j;
    }
    remap_map(prj, remap);
    tiles_take(t, order, n);
    free(order); free(remap);
    finish(prj);
}

EXPORT void CharProject_RemoveUnusedTiles(C64_CharProject *prj)
{
    C64_TileArray *t = prj->TileArray;
    uint8_t *used;
    uint32_t *order, *remap, i, n = 0;
    if (!prj->TileMode) return;
    used = calloc(t->Quantity, 1); order = malloc(t->Quantity * 4); remap = calloc(MAX_TILES, 4);
    for (i = 0; i < prj->Map->Width * prj->Map->Height; i++) used[prj->Map->Data[i]] = 1;
    for (i = 0; i < t->Quantity; i++)
        if (used[i]) { remap[i] = n; order[n++] = i; }
    remap_map(prj, remap);
    tiles_take(t, order, n);
    free(used); free(order); free(remap);
    finish(prj);
}

/* Characters that no used tile (or, with the tile system off, no map cell) shows are dropped;
   cells of unused tiles that showed them become character 0. */
EXPORT void CharProject_RemoveUnusedChars(C64_CharProject *prj)
{
    C64_CharArray *c = prj->CharArray;
    C64_TileArray *t = prj->TileArray;
    C64_TileMap *m = prj->Map;
    uint8_t *used = calloc(c->Quantity, 1);
    uint32_t *order = malloc(c->Quantity * 4), *remap = calloc(MAX_CHARS, 4), i, k, n = 0;
    uint32_t cells = t->Width * t->Height;
    for (i = 0; i < m->Width * m->Height; i++) {
        if (!prj->TileMode) used[m->Data[i]] = 1;
        else for (k = 0; k < cells; k++) used[t->Data[m->Data[i] * cells + k]] = 1;
    }
    for (i = 0; i < c->Quantity; i++)
        if (used[i]) { remap[i] = n; order[n++] = i; }
    remap_chars(prj, remap);
    chars_take(c, order, n);
    free(used); free(order); free(remap);
    finish(prj);
}

/* Stable sort of the tiles by material ascending; a tile's material is the highest of its characters'. */
EXPORT void CharProject_SortTilesByMaterial(C64_CharProject *prj)
{
    C64_TileArray *t = prj->TileArray;
    uint32_t cells = t->Width * t->Height, *order, *remap, i, k, n = 0, mat;
    uint8_t *material;
    if (!prj->TileMode) return;
    material = calloc(t->Quantity, 1); order = malloc(t->Quantity * 4); remap = malloc(MAX_TILES * 4);
    for (i = 0; i < t->Quantity; i++)
        for (k = 0; k < cells; k++)
            if (prj->CharArray->Attribs[t->Data[i * cells + k]] >> 4 > material[i])
                material[i] = prj->CharArray->Attribs[t->Data[i * cells + k]] >> 4;
    for (mat = 0; mat < 16; mat++)
        for (i = 0; i < t->Quantity; i++)
            if (material[i] == mat) { remap[i] = n; order[n++] = i; }
    remap_map(prj, remap);
    tiles_take(t, order, n);
    free(material); free(order); free(remap);
    finish(prj);
}

/* Every tile cell gets a character of its own; unused characters are lost. */
EXPORT void CharProject_DecompressAllData(C64_CharProject *prj)
{
    C64_TileArray *t = prj->TileArray;
    uint32_t n = t->Quantity * t->Width * t->Height, *order, i;
    if (!prj->TileMode || n > MAX_CHARS) return;
    order = malloc(n * 4);
    for (i = 0; i < n; i++) { order[i] = t->Data[i]; t->Data[i] = i; }
    chars_take(prj->CharArray, order, n);
    free(order);
    prj->cset_compressed = 0;
    CharProject_InitRuntime(prj);
}
