/* CharPad1: the SEUCK background data file (.b). */
#include "CharPad1.h"

#define SEUCK_CHARS 254
#define SEUCK_TILES 128
#define SEUCK_TILE_DIM 5
#define SEUCK_MAP_W 8
#define SEUCK_MAP_H 512
#define SEUCK_CELLS (SEUCK_TILE_DIM * SEUCK_TILE_DIM)
#define SEUCK_OFS_CHARS 2
#define SEUCK_OFS_TILES (SEUCK_OFS_CHARS + SEUCK_CHARS * 8)
#define SEUCK_OFS_COLOURS (SEUCK_OFS_TILES + SEUCK_TILES * SEUCK_CELLS)
#define SEUCK_OFS_MAP (SEUCK_OFS_COLOURS + SEUCK_TILES)
#define SEUCK_SIZE (SEUCK_OFS_MAP + SEUCK_MAP_W * SEUCK_MAP_H)

/* Loads a background file (recognised by its size): 5 x 5 tiles, per-tile colouring. */
EXPORT int CharProject_LoadSeuck(C64_CharProject *prj, const uint8_t *buf, uint32_t len)
{
    C64_TileArray *t = prj->TileArray;
    uint32_t i;
    if (len != SEUCK_SIZE) return 0;
    CharArray_Resize(prj->CharArray, SEUCK_CHARS);
    memcpy(prj->CharArray->Data, buf + SEUCK_OFS_CHARS, SEUCK_CHARS * 8);
    memset(prj->CharArray->Attribs, 11, SEUCK_CHARS);
    free(t->Data); free(t->Colours); t->Data = NULL; t->Colours = NULL; t->Quantity = 0;
    TileArray_Resize(t, SEUCK_TILES, SEUCK_TILE_DIM, SEUCK_TILE_DIM);
    for (i = 0; i < SEUCK_TILES * SEUCK_CELLS; i++) t->Data[i] = buf[SEUCK_OFS_TILES + i];
    for (i = 0; i < SEUCK_TILES; i++) t->Colours[i] = buf[SEUCK_OFS_COLOURS + i] & 15;
    free(prj->Map->Data); prj->Map->Data = NULL;
    TileMap_Resize(prj->Map, SEUCK_MAP_W, SEUCK_MAP_H);
    for (i = 0; i < SEUCK_MAP_W * SEUCK_MAP_H; i++) prj->Map->Data[i] = buf[SEUCK_OFS_MAP + i];
    prj->TileMode = 1;
    prj->CharacterColorMode = 1;
    prj->cset_compressed = 1;
    return 1;
}

/* Writes the file (load address 0) when the project has the shape; returns 0 when it has not. */
EXPORT uint32_t CharProject_SaveSeuck(C64_CharProject *prj, uint8_t *buf)
{
    C64_CharArray *c = prj->CharArray;
    C64_TileArray *t = prj->TileArray;
    uint32_t i;
    if (!prj->TileMode || prj->CharacterColorMode != 1 || t->Width != SEUCK_TILE_DIM || t->Height != SEUCK_TILE_DIM
        || prj->Map->Width != SEUCK_MAP_W || prj->Map->Height != SEUCK_MAP_H) return 0;
    if (!buf) return SEUCK_SIZE;
    memset(buf, 0, SEUCK_SIZE);
    memcpy(buf + SEUCK_OFS_CHARS, c->Data, (c->Quantity < SEUCK_CHARS ? c->Quantity : SEUCK_CHARS) * 8);
    for (i = 0; i < SEUCK_TILES && i < t->Quantity; i++) {
        uint32_t k;
        for (k = 0; k < SEUCK_CELLS; k++) buf[SEUCK_OFS_TILES + i * SEUCK_CELLS + k] = t->Data[i * SEUCK_CELLS + k];
        buf[SEUCK_OFS_COLOURS + i] = t->Colours[i];
    }
    for (i = 0; i < SEUCK_MAP_W * SEUCK_MAP_H; i++) buf[SEUCK_OFS_MAP + i] = prj->Map->Data[i];
    return SEUCK_SIZE;
}
