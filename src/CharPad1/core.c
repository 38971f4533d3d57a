/* CharPad1 engine core: allocation, the project image (the .ctm layout), runtime checks and undo. */
#include "CharPad1.h"

#define UNDO_STEPS 64

typedef struct {
    uint8_t *step[UNDO_STEPS];
    uint32_t size[UNDO_STEPS];
    int count;
    int pos;
} UndoHistory;

static void *zalloc(size_t n) { return calloc(n ? n : 1, 1); }

EXPORT C64_CharArray *CharArray_New(void) { return zalloc(sizeof(C64_CharArray)); }
EXPORT C64_TileArray *TileArray_New(void) { return zalloc(sizeof(C64_TileArray)); }
EXPORT C64_TileMap *TileMap_New(void) { return zalloc(sizeof(C64_TileMap)); }
EXPORT C64_XTileArray *XTileArray_New(void) { return zalloc(sizeof(C64_XTileArray)); }

EXPORT void CharArray_Delete(C64_CharArray *chars)
{
    if (!chars) return;
    free(chars->Data); free(chars->Attribs); free(chars);
}

EXPORT void TileArray_Delete(C64_TileArray *tiles)
{
    if (!tiles) return;
    free(tiles->Data); free(tiles->Colours); free(tiles);
}

EXPORT void TileMap_Delete(C64_TileMap *map)
{
    if (!map) return;
    free(map->Data); free(map);
}

EXPORT void XTileArray_Delete(C64_XTileArray *xtiles)
{
    if (!xtiles) return;
    free(xtiles->CharData); free(xtiles->Attribs); free(xtiles->Colours); free(xtiles);
}

/* Keeps the existing characters; new ones are blank with colour 11. */
void CharArray_Resize(C64_CharArray *chars, uint32_t quantity)
{
    uint8_t *data = zalloc(quantity * 8), *attribs = zalloc(quantity);
    uint32_t keep = chars->Quantity < quantity ? chars->Quantity : quantity;
    if (chars->Data) memcpy(data, chars->Data, keep * 8);
    if (chars->Attribs) memcpy(attribs, chars->Attribs, keep);
    memset(attribs + keep, 11, quantity - keep);
    free(chars->Data); free(chars->Attribs);
    chars->Data = data; chars->Attribs = attribs; chars->Quantity = quantity;
}

/* Keeps each existing tile's top-left part; new cells are character 0, new tiles colour 11. */
void TileArray_Resize(C64_TileArray *tiles, uint32_t quantity, uint32_t width, uint32_t height)
{
    uint16_t *data = zalloc((size_t)quantity * width * height * 2);
    uint8_t *colours = zalloc(quantity);
    uint32_t keep = tiles->Quantity < quantity ? tiles->Quantity : quantity, t, x, y;
    for (t = 0; t < keep && tiles->Data; t++)
        for (y = 0; y < height && y < tiles->Height; y++)
            for (x = 0; x < width && x < tiles->Width; x++)
                data[(t * height + y) * width + x] = tiles->Data[(t * tiles->Height + y) * tiles->Width + x];
    if (tiles->Colours) memcpy(colours, tiles->Colours, keep);
    memset(colours + keep, 11, quantity - keep);
    free(tiles->Data); free(tiles->Colours);
    tiles->Data = data; tiles->Colours = colours;
    tiles->Quantity = quantity; tiles->Width = width; tiles->Height = height;
}

/* Keeps the top-left part of the map; new cells are 0. */
void TileMap_Resize(C64_TileMap *map, uint32_t width, uint32_t height)
{
    uint16_t *data = zalloc((size_t)width * height * 2);
    uint32_t x, y;
    for (y = 0; y < height && y < map->Height && map->Data; y++)
        for (x = 0; x < width && x < map->Width; x++)
            data[y * width + x] = map->Data[y * map->Width + x];
    free(map->Data);
    map->Data = data; map->Width = width; map->Height = height;
}

static void put16(uint8_t *p, uint32_t v) { p[0] = v & 255; p[1] = (v >> 8) & 255; }
static uint32_t get16(const uint8_t *p) { return p[0] | (p[1] << 8); }

#define CTM_HEADER 20

/* Writes the project as a .ctm image into buf (when buf is not NULL) and returns its size. */
uint32_t CharProject_Serialize(const C64_CharProject *prj, uint8_t *buf)
{
    const C64_CharArray *c = prj->CharArray;
    const C64_TileArray *t = prj->TileArray;
    const C64_TileMap *m = prj->Map;
    uint32_t cells = t->Width * t->Height, i, n;
    uint32_t size = CTM_HEADER + c->Quantity * 9 + m->Width * m->Height * 2;
    if (prj->TileMode) size += t->Quantity * (cells * 2 + 1);
    if (!buf) return size;
    memcpy(buf, "CTM", 3);
    buf[3] = 5;
    memcpy(buf + 4, prj->cibuf + 15, 4);
    buf[8] = prj->CharacterColorMode;
    buf[9] = (prj->TileMode ? 1 : 0) | (prj->cset_compressed ? 0 : 2) | (prj->MulticolourMode ? 4 : 0);
    put16(buf + 10, c->Quantity - 1);
    put16(buf + 12, t->Quantity - 1);
    buf[14] = t->Width; buf[15] = t->Height;
    put16(buf + 16, m->Width); put16(buf + 18, m->Height);
    n = CTM_HEADER;
    memcpy(buf + n, c->Data, c->Quantity * 8); n += c->Quantity * 8;
    memcpy(buf + n, c->Attribs, c->Quantity); n += c->Quantity;
    if (prj->TileMode) {
        for (i = 0; i < t->Quantity * cells; i++, n += 2) put16(buf + n, t->Data[i]);
        memcpy(buf + n, t->Colours, t->Quantity); n += t->Quantity;
    }
    for (i = 0; i < m->Width * m->Height; i++, n += 2) put16(buf + n, m->Data[i]);
    return n;
}

/* Reads a .ctm image; returns 1 on success and leaves the project untouched on failure. */
int CharProject_Deserialize(C64_CharProject *prj, const uint8_t *buf, uint32_t len)
{
    uint32_t chars, tiles, tw, th, mw, mh, tilemode, need, i, n;
    if (len < CTM_HEADER || memcmp(buf, "CTM", 3) != 0 || buf[3] != 5 || buf[8] > 2) return 0;
    tilemode = buf[9] & 1;
    chars = get16(buf + 10) + 1; tiles = get16(buf + 12) + 1;
    tw = buf[14]; th = buf[15];
    mw = get16(buf + 16); mh = get16(buf + 18);
    if (chars > MAX_CHARS || (tilemode && (tiles > MAX_TILES || tw < 1 || tw > MAX_TILE_DIM || th < 1 || th > MAX_TILE_DIM))
        || mw < 1 || mw > MAX_MAP_DIM || mh < 1 || mh > MAX_MAP_DIM) return 0;
    for (i = 4; i < 8; i++) if (buf[i] > 15) return 0;
    need = CTM_HEADER + chars * 9 + mw * mh * 2 + (tilemode ? tiles * (tw * th * 2 + 1) : 0);
    if (len != need) return 0;

    memcpy(prj->cibuf + 15, buf + 4, 4);
    prj->CharacterColorMode = buf[8];
    prj->TileMode = tilemode;
    prj->cset_compressed = (buf[9] & 2) ? 0 : 1;
    prj->MulticolourMode = (buf[9] & 4) ? 1 : 0;
    n = CTM_HEADER;
    CharArray_Resize(prj->CharArray, chars);
    memcpy(prj->CharArray->Data, buf + n, chars * 8); n += chars * 8;
    memcpy(prj->CharArray->Attribs, buf + n, chars); n += chars;
    if (tilemode) {
        C64_TileArray *t = prj->TileArray;
        free(t->Data); free(t->Colours); t->Data = NULL; t->Colours = NULL; t->Quantity = 0;
        TileArray_Resize(t, tiles, tw, th);
        for (i = 0; i < tiles * tw * th; i++, n += 2) t->Data[i] = get16(buf + n);
        memcpy(t->Colours, buf + n, tiles); n += tiles;
    }
    free(prj->Map->Data); prj->Map->Data = NULL;
    TileMap_Resize(prj->Map, mw, mh);
    for (i = 0; i < mw * mh; i++, n += 2) prj->Map->Data[i] = get16(buf + n);
    return 1;
}

EXPORT C64_CharProject *CharProject_New(void)
{
    C64_CharProject *prj = zalloc(sizeof(C64_CharProject));
    uint32_t i;
    prj->CharArray = CharArray_New();
    prj->TileArray = TileArray_New();
    prj->Map = TileMap_New();
    prj->undo = zalloc(sizeof(UndoHistory));
    ((UndoHistory *)prj->undo)->pos = -1;
    CharArray_Resize(prj->CharArray, 256);
    TileArray_Resize(prj->TileArray, 256, 2, 2);
    TileMap_Resize(prj->Map, 40, 25);
    prj->TileMode = 1;
    prj->MulticolourMode = 1;
    prj->CharacterColorMode = 0;
    prj->pen = 3;
    prj->cset_compressed = 1;
    prj->cibuf[15] = 9; prj->cibuf[16] = 0; prj->cibuf[17] = 1; prj->cibuf[18] = 11;
    for (i = 0; i < 15; i++) prj->cibuf[i] = 0;
    CharProject_DataChanged(prj);
    prj->ResetStates = 0;
    return prj;
}

static void undo_clear(UndoHistory *h)
{
    int i;
    for (i = 0; i < h->count; i++) free(h->step[i]);
    h->count = 0; h->pos = -1;
}

EXPORT void CharProject_Delete(C64_CharProject *prj)
{
    if (!prj) return;
    undo_clear(prj->undo);
    free(prj->undo);
    CharArray_Delete(prj->CharArray);
    TileArray_Delete(prj->TileArray);
    TileMap_Delete(prj->Map);
    free(prj);
}

static uint32_t clamp(uint32_t v, uint32_t last) { return v > last ? last : v; }

EXPORT void CharProject_InitRuntime(C64_CharProject *prj)
{
    C64_CharArray *c = prj->CharArray;
    C64_TileArray *t = prj->TileArray;
    C64_TileMap *m = prj->Map;
    uint32_t i, limit = prj->TileMode ? t->Quantity : c->Quantity;
    c->Selected = clamp(c->Selected, c->Quantity - 1);
    c->SelEnd = clamp(c->SelEnd, c->Quantity - 1);
    if (t->Quantity) {
        t->Selected = clamp(t->Selected, t->Quantity - 1);
        t->SelEnd = clamp(t->SelEnd, t->Quantity - 1);
        for (i = 0; i < t->Quantity * t->Width * t->Height; i++)
            if (t->Data[i] >= c->Quantity) t->Data[i] = 0;
    }
    if (prj->pen > 3) prj->pen = 3;
    if (prj->material > 15) prj->material = 15;
    for (i = 0; i < m->Width * m->Height; i++)
        if (m->Data[i] >= limit) m->Data[i] = 0;
    if (m->SelX >= m->Width) m->SelX = 0;
    if (m->SelY >= m->Height) m->SelY = 0;
    if (m->SelX + m->SelW > m->Width) m->SelW = m->Width - m->SelX;
    if (m->SelY + m->SelH > m->Height) m->SelH = m->Height - m->SelY;
}

/* Records img, the current state of size bytes, as a new undo step (the history keeps it),
   dropping any redo steps. */
static void undo_record(UndoHistory *h, uint8_t *img, uint32_t size)
{
    int i;
    for (i = h->pos + 1; i < h->count; i++) free(h->step[i]);
    h->count = h->pos + 1;
    if (h->count == UNDO_STEPS) {
        free(h->step[0]);
        memmove(h->step, h->step + 1, sizeof(h->step[0]) * (UNDO_STEPS - 1));
        memmove(h->size, h->size + 1, sizeof(h->size[0]) * (UNDO_STEPS - 1));
        h->count--;
    }
    h->step[h->count] = img;
    h->size[h->count] = size;
    h->pos = h->count++;
}

EXPORT void CharProject_UndoCheckpoint(C64_CharProject *prj)
{
    UndoHistory *h = prj->undo;
    uint32_t size = CharProject_Serialize(prj, NULL);
    uint8_t *img = malloc(size);
    CharProject_Serialize(prj, img);
    if (h->pos < 0 || h->size[h->pos] != size || memcmp(h->step[h->pos], img, size) != 0)
        undo_record(h, img, size);
    else
        free(img);
}

EXPORT void CharProject_ProjectUpdated(C64_CharProject *prj)
{
    undo_clear(prj->undo);
    CharProject_UndoCheckpoint(prj);
}

/* An edit finished: a step is recorded only when the project differs from the last one recorded. */
EXPORT void CharProject_DataChanged(C64_CharProject *prj)
{
    CharProject_UndoCheckpoint(prj);
    prj->ResetStates = 1;
}

EXPORT uint8_t CharProject_UndoAvailable(C64_CharProject *prj, uint8_t redo)
{
    UndoHistory *h = prj->undo;
    return redo ? h->pos + 1 < h->count : h->pos > 0;
}

EXPORT void CharProject_PerformUndo(C64_CharProject *prj, uint8_t redo)
{
    UndoHistory *h = prj->undo;
    if (!CharProject_UndoAvailable(prj, redo)) return;
    h->pos += redo ? 1 : -1;
    CharProject_Deserialize(prj, h->step[h->pos], h->size[h->pos]);
    CharProject_InitRuntime(prj);
}

EXPORT void CharArray_SetCharacterQuantity(C64_CharArray *chars, uint32_t quantity)
{
    if (quantity >= 1 && quantity <= MAX_CHARS) CharArray_Resize(chars, quantity);
}

/* Characters blank. */
EXPORT void CharArray_InitMaskPattern(C64_CharArray *chars)
{
    memset(chars->Data, 0, chars->Quantity * 8);
}

EXPORT void TileArray_SetTileQuantity(C64_TileArray *tiles, uint32_t quantity)
{
    if (quantity >= 1 && quantity <= MAX_TILES) TileArray_Resize(tiles, quantity, tiles->Width, tiles->Height);
}

/* Tile t cell k = (t * cells + k) mod 256. */
EXPORT void TileArray_InitMaskPattern(C64_TileArray *tiles)
{
    uint32_t i;
    for (i = 0; i < tiles->Quantity * tiles->Width * tiles->Height; i++) tiles->Data[i] = i % 256;
}

EXPORT void TileMap_SetSize(C64_TileMap *map, uint32_t width, uint32_t height)
{
    if (width >= 1 && width <= MAX_MAP_DIM && height >= 1 && height <= MAX_MAP_DIM) TileMap_Resize(map, width, height);
}

EXPORT void TileMap_InitDefaultMap(C64_TileMap *map)
{
    free(map->Data); map->Data = NULL;
    TileMap_Resize(map, 40, 25);
}

/* Clamps the tile selection to last. */
EXPORT void TileArray_ClampSelection(C64_TileArray *tiles, uint32_t last)
{
    tiles->Selected = clamp(tiles->Selected, last);
    tiles->SelEnd = clamp(tiles->SelEnd, last);
}

/* Resizes every tile keeping its top-left part (blank tiles when keep is 0). */
EXPORT uint8_t TileArray_SetTileSize(C64_TileArray *tiles, int width, int height, uint8_t keep)
{
    if (width < 1 || width > MAX_TILE_DIM || height < 1 || height > MAX_TILE_DIM) return 0;
    if (!keep) memset(tiles->Data, 0, tiles->Quantity * tiles->Width * tiles->Height * 2);
    TileArray_Resize(tiles, tiles->Quantity, width, height);
    return 1;
}
