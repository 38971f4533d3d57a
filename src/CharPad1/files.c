/* CharPad1 files: the project (.ctm), raw binary data and the text listing. Loaders return 1 on
   success and leave the data untouched on failure; a save with a NULL buffer returns the size. */
#include <stdarg.h>
#include <stdio.h>
#include "CharPad1.h"

EXPORT int CharProject_LoadProject(C64_CharProject *prj, const uint8_t *buf, uint32_t len)
{
    return CharProject_Deserialize(prj, buf, len);
}

EXPORT uint32_t CharProject_SaveProject(C64_CharProject *prj, uint8_t *buf)
{
    return CharProject_Serialize(prj, buf);
}

/* Quantity from the size: 8 bytes a character; a size of 8n+2 starts with a load address. */
EXPORT int CharArray_LoadCharsetAuto(C64_CharArray *chars, const uint8_t *buf, uint32_t len)
{
    uint32_t skip = len % 8 == 2 ? 2 : 0, n = (len - skip) / 8;
    if (n < 1 || n > MAX_CHARS) return 0;
    CharArray_Resize(chars, n);
    memcpy(chars->Data, buf + skip, n * 8);
    return 1;
}

EXPORT uint32_t CharArray_SaveCharset(C64_CharArray *chars, uint8_t *buf)
{
    if (buf) memcpy(buf, chars->Data, chars->Quantity * 8);
    return chars->Quantity * 8;
}

EXPORT uint32_t CharArray_SaveAttribs(C64_CharArray *chars, uint8_t *buf)
{
    if (buf) memcpy(buf, chars->Attribs, chars->Quantity);
    return chars->Quantity;
}

/* Loads byte cells over the existing cells (n of them); the rest is kept. */
static int load_cells(uint16_t *cells, uint32_t n, const uint8_t *buf, uint32_t len)
{
    uint32_t i;
    if (len == 0) return 0;
    for (i = 0; i < n && i < len; i++) cells[i] = buf[i];
    return 1;
}

static uint32_t save_cells(const uint16_t *cells, uint32_t n, uint8_t *buf)
{
    uint32_t i;
    for (i = 0; i < n && buf; i++) buf[i] = cells[i] & 255;
    return n;
}

EXPORT int TileArray_LoadTilesetAuto(C64_TileArray *tiles, const uint8_t *buf, uint32_t len)
{
    return load_cells(tiles->Data, tiles->Quantity * tiles->Width * tiles->Height, buf, len);
}

EXPORT uint32_t TileArray_SaveTileset(C64_TileArray *tiles, uint8_t *buf)
{
    return save_cells(tiles->Data, tiles->Quantity * tiles->Width * tiles->Height, buf);
}

EXPORT uint32_t TileArray_SaveAttribs(C64_TileArray *tiles, uint8_t *buf)
{
    if (buf) memcpy(buf, tiles->Colours, tiles->Quantity);
    return tiles->Quantity;
}

EXPORT int TileMap_LoadMapAuto(C64_TileMap *map, const uint8_t *buf, uint32_t len)
{
    return load_cells(map->Data, map->Width * map->Height, buf, len);
}

EXPORT uint32_t TileMap_SaveMap(C64_TileMap *map, uint8_t *buf)
{
    return save_cells(map->Data, map->Width * map->Height, buf);
}

/* Appends formatted text at out + n (counting only when out is NULL); returns its length. */
static uint32_t emit(char *out, uint32_t n, const char *fmt, ...)
{
    char line[128];
    va_list ap;
    int len;
    va_start(ap, fmt);
    len = vsnprintf(line, sizeof(line), fmt, ap);
    va_end(ap);
    if (out) memcpy(out + n, line, len);
    return len;
}

/* A block as .byte lines of 16 under its label, bytes or the low bytes of cells. */
static uint32_t asm_block(char *out, uint32_t n, const char *label, const char *what, uint32_t size,
                          const uint8_t *bytes, const uint16_t *cells)
{
    uint32_t start = n, i;
    n += emit(out, n, "\n; %s (%u bytes)\n%s:\n", what, size, label);
    for (i = 0; i < size; i++) {
        n += emit(out, n, i % 16 ? ",$%02x" : ".byte $%02x", bytes ? bytes[i] : cells[i] & 255);
        if (i % 16 == 15 || i == size - 1) n += emit(out, n, "\n");
    }
    return n - start;
}

EXPORT uint32_t CharProject_SaveProjectDataAsAsm(C64_CharProject *prj, uint8_t *buf)
{
    C64_CharArray *c = prj->CharArray;
    C64_TileArray *t = prj->TileArray;
    C64_TileMap *m = prj->Map;
    char *out = (char *)buf, what[64];
    uint32_t n = emit(out, 0, "; CharPad project data\n");
    snprintf(what, sizeof(what), "%u characters", c->Quantity);
    n += asm_block(out, n, "charset_data", what, c->Quantity * 8, c->Data, NULL);
    snprintf(what, sizeof(what), "%u character attribs", c->Quantity);
    n += asm_block(out, n, "charset_attrib_data", what, c->Quantity, c->Attribs, NULL);
    if (prj->TileMode) {
        snprintf(what, sizeof(what), "%u tiles of %u x %u characters", t->Quantity, t->Width, t->Height);
        n += asm_block(out, n, "tileset_data", what, t->Quantity * t->Width * t->Height, NULL, t->Data);
        snprintf(what, sizeof(what), "%u tile colours", t->Quantity);
        n += asm_block(out, n, "tileset_colour_data", what, t->Quantity, t->Colours, NULL);
    }
    snprintf(what, sizeof(what), "map of %u x %u cells", m->Width, m->Height);
    n += asm_block(out, n, "map_data", what, m->Width * m->Height, NULL, m->Data);
    return n;
}
