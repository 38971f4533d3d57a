/* CharPad1: the native engine of CharPad. Structures shared with the C# mirror in src/Structures.cs. */
#ifndef CHARPAD1_H
#define CHARPAD1_H

#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))
#define MAX_CHARS 8192
#define MAX_TILES 8192
#define MAX_TILE_DIM 8
#define MAX_MAP_DIM 8192

typedef struct {
    uint32_t Quantity;      /* 1..8192 */
    uint32_t Selected;      /* first of the selected range */
    uint32_t SelEnd;        /* last of the selected range */
    uint8_t *Data;          /* 8 bytes a character, bit 7 leftmost */
    uint8_t *Attribs;       /* low nybble colour, high nybble material */
} C64_CharArray;

typedef struct {
    uint32_t Quantity;      /* 1..8192 */
    uint32_t Width;         /* 1..8 characters */
    uint32_t Height;        /* 1..8 characters */
    uint32_t Selected;
    uint32_t SelEnd;
    uint16_t *Data;         /* character numbers, Width*Height a tile, row by row */
    uint8_t *Colours;       /* 1 byte a tile */
} C64_TileArray;

typedef struct {
    uint32_t Width;         /* 1..8192 */
    uint32_t Height;        /* 1..8192 */
    uint32_t SelX, SelY, SelW, SelH;
    uint16_t *Data;         /* a cell, row by row */
} C64_TileMap;

typedef struct {
    uint32_t Quantity;
    uint32_t Width;
    uint32_t Height;
    uint8_t *CharData;      /* 8 bytes a cell */
    uint8_t *Attribs;       /* 1 byte a cell */
    uint8_t *Colours;       /* 1 byte a tile */
} C64_XTileArray;

typedef struct {
    C64_CharArray *CharArray;   /* 0 */
    C64_TileArray *TileArray;   /* 8 */
    C64_TileMap *Map;           /* 16 */
    void *undo;                 /* 24: engine private undo history */
    uint8_t TileMode;           /* 32 */
    uint8_t MulticolourMode;    /* 33: multi-colour mode */
    uint8_t CharacterColorMode; /* 34: 0 global, 1 per tile, 2 per character */
    uint8_t pen;                /* 35 */
    uint8_t material;           /* 36 */
    uint8_t cset_compressed;    /* 37 */
    uint8_t padding[2];         /* 38 */
    uint8_t RedrawAll;          /* 40 */
    uint8_t ResetStates;        /* 41 */
    uint8_t ReRenderChars;      /* 42 */
    uint8_t ReRenderTiles;      /* 43 */
    uint8_t ReRenderMap;        /* 44 */
    uint8_t cibuf[19];          /* 45: cibuf[15 + pen] is that pen's colour */
} C64_CharProject;

_Static_assert(sizeof(C64_CharProject) == 64, "C64_CharProject must be 64 bytes");

/* core.c */
void CharArray_Resize(C64_CharArray *chars, uint32_t quantity);
void TileArray_Resize(C64_TileArray *tiles, uint32_t quantity, uint32_t width, uint32_t height);
void TileMap_Resize(C64_TileMap *map, uint32_t width, uint32_t height);
uint32_t CharProject_Serialize(const C64_CharProject *prj, uint8_t *buf);
int CharProject_Deserialize(C64_CharProject *prj, const uint8_t *buf, uint32_t len);
EXPORT void CharProject_InitRuntime(C64_CharProject *prj);
EXPORT void CharProject_DataChanged(C64_CharProject *prj);

/* pixels.c */
int Cell_PixelWidth(const C64_CharProject *p, uint32_t chr, int tile);

#endif
