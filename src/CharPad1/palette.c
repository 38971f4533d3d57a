/* CharPad1 engine: the Project Palette's colouring method and tile system switches. */
#include "CharPad1.h"

/* Sets the colouring method; with translate the colours are carried over from the old method. */
EXPORT void CharProject_SetColouringMethod(C64_CharProject *prj, int method, uint8_t translate)
{
    C64_CharArray *c = prj->CharArray;
    C64_TileArray *t = prj->TileArray;
    uint32_t cells = t->Width * t->Height, i, k;
    uint8_t *done;

    if (translate && prj->CharacterColorMode == 0 && method == 1)
        memset(t->Colours, prj->cibuf[18], t->Quantity);
    else if (translate && prj->CharacterColorMode == 0 && method == 2)
        for (i = 0; i < c->Quantity; i++) c->Attribs[i] = (c->Attribs[i] & 0xF0) | prj->cibuf[18];
    else if (translate && prj->CharacterColorMode == 1 && method == 2) {
        done = calloc(c->Quantity, 1);
        for (i = 0; i < t->Quantity; i++)
            for (k = 0; k < cells; k++) {
                uint16_t ch = t->Data[i * cells + k];
                if (ch < c->Quantity && !done[ch]) {
                    done[ch] = 1;
                    c->Attribs[ch] = (c->Attribs[ch] & 0xF0) | (t->Colours[i] & 15);
                }
            }
        free(done);
    }
    else if (translate && prj->CharacterColorMode == 2 && method == 1)
        for (i = 0; i < t->Quantity; i++) t->Colours[i] = c->Attribs[t->Data[i * cells]] & 15;
    prj->CharacterColorMode = method;
}

/* Tile system on: the char map is cut into w x h blocks, one tile per distinct block (cells past
   the map's edge are character 0); the map becomes tile numbers. Nothing changes past 8192 tiles. */
EXPORT void CharProject_EnableTileSystem(C64_CharProject *prj, int w, int h)
{
    C64_TileMap *m = prj->Map;
    C64_TileArray *t = prj->TileArray;
    uint32_t mw = (m->Width + w - 1) / w, mh = (m->Height + h - 1) / h, cells = w * h;
    uint32_t n = 0, x, y, i, k, cx, cy;
    uint16_t *blocks = calloc((size_t)mw * mh * cells, 2), *map = calloc((size_t)mw * mh, 2);

    for (y = 0; y < mh; y++)
        for (x = 0; x < mw; x++) {
            uint16_t *b = blocks + (size_t)n * cells;
            for (k = 0; k < cells; k++) {
                cx = x * w + k % w; cy = y * h + k / w;
                b[k] = cx < m->Width && cy < m->Height ? m->Data[cy * m->Width + cx] : 0;
            }
            for (i = 0; i < n && memcmp(blocks + (size_t)i * cells, b, cells * 2); i++) ;
            map[y * mw + x] = i;
            if (i == n) n++;
        }
    if (n <= MAX_TILES) {
        free(t->Data); free(t->Colours); t->Data = NULL; t->Colours = NULL; t->Quantity = 0;
        TileArray_Resize(t, n, w, h);
        memcpy(t->Data, blocks, (size_t)n * cells * 2);
        memset(t->Colours, prj->cibuf[18], n);
        TileMap_Resize(m, mw, mh);
        memcpy(m->Data, map, (size_t)mw * mh * 2);
        prj->TileMode = 1;
        CharProject_InitRuntime(prj);
    }
    free(blocks); free(map);
}

/* Tile system off: the map is expanded into the characters of its tiles; the tile set is left
   with one blank tile; per-tile colours pass to the characters. Nothing changes past a map of 8192 x 8192. */
EXPORT void CharProject_DisableTileSystem(C64_CharProject *prj)
{
    C64_TileMap *m = prj->Map;
    C64_TileArray *t = prj->TileArray;
    uint32_t tw = t->Width, th = t->Height, mw = m->Width * tw, mh = m->Height * th, x, y;
    uint16_t *map;

    if (mw > MAX_MAP_DIM || mh > MAX_MAP_DIM) return;
    if (prj->CharacterColorMode == 1) CharProject_SetColouringMethod(prj, 2, 1);
    map = malloc((size_t)mw * mh * 2);
    for (y = 0; y < mh; y++)
        for (x = 0; x < mw; x++)
            map[y * mw + x] = t->Data[(m->Data[y / th * m->Width + x / tw] * th + y % th) * tw + x % tw];
    TileMap_Resize(m, mw, mh);
    memcpy(m->Data, map, (size_t)mw * mh * 2);
    free(map);
    free(t->Data); free(t->Colours); t->Data = NULL; t->Colours = NULL; t->Quantity = 0;
    TileArray_Resize(t, 1, tw, th);
    prj->TileMode = 0;
    CharProject_InitRuntime(prj);
}
