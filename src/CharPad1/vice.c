/* CharPad1: VICE snapshots (.vsf) and the rip rules of the snapshot ripper. */
#include "CharPad1.h"

#define RAM_SIZE 65536
#define MODULE_HEADER 22
#define C64MEM_PORTS 4

/* The cell (x, y) of a w x h block that the n-th byte fills in one of the eight orders:
   0 LRTB, 1 LRBT, 2 RLTB, 3 RLBT, 4 TBLR, 5 TBRL, 6 BTLR, 7 BTRL. */
static uint32_t order_cell(uint32_t n, uint32_t w, uint32_t h, int order)
{
    uint32_t x, y;
    if (order & 4) {
        y = n % h; x = n / h;
        if (order & 2) y = h - 1 - y;
        if (order & 1) x = w - 1 - x;
    } else {
        x = n % w; y = n / w;
        if (order & 2) x = w - 1 - x;
        if (order & 1) y = h - 1 - y;
    }
    return y * w + x;
}

EXPORT void CharProject_RipChars(C64_CharProject *prj, const uint8_t *ram, int addr)
{
    uint32_t i;
    for (i = 0; i < prj->CharArray->Quantity * 8; i++) prj->CharArray->Data[i] = ram[(addr + i) % RAM_SIZE];
}

/* Per-character colouring only. */
EXPORT void CharProject_RipAttribs(C64_CharProject *prj, const uint8_t *ram, int addr)
{
    uint32_t i;
    if (prj->CharacterColorMode != 2) return;
    for (i = 0; i < prj->CharArray->Quantity; i++) prj->CharArray->Attribs[i] = ram[(addr + i) % RAM_SIZE];
}

/* Tile mode only: one byte a cell, the cells of each tile in the given order. */
EXPORT void CharProject_RipTiles(C64_CharProject *prj, const uint8_t *ram, int addr, int order)
{
    C64_TileArray *t = prj->TileArray;
    uint32_t cells = t->Width * t->Height, i, n;
    if (!prj->TileMode) return;
    for (i = 0; i < t->Quantity; i++)
        for (n = 0; n < cells; n++)
            t->Data[i * cells + order_cell(n, t->Width, t->Height, order)] = ram[(addr + i * cells + n) % RAM_SIZE];
}

/* One byte a cell in the given order, XORed with xor, then rotated right ror times. */
EXPORT void CharProject_RipMap(C64_CharProject *prj, const uint8_t *ram, int addr, int order, uint8_t xor, int ror)
{
    C64_TileMap *m = prj->Map;
    uint32_t n, v;
    for (n = 0; n < m->Width * m->Height; n++) {
        v = ram[(addr + n) % RAM_SIZE] ^ xor;
        m->Data[order_cell(n, m->Width, m->Height, order)] = ((v >> (ror & 7)) | (v << (8 - (ror & 7)))) & 255;
    }
}

/* The 64K RAM of the C64MEM module (after its header and the four port bytes), or NULL. */
static const uint8_t *vice_ram(const uint8_t *buf, uint32_t len)
{
    static const char magic[] = "VICE Snapshot File\x1a", name[16] = "C64MEM";
    uint32_t i;
    if (len < sizeof(magic) - 1 || memcmp(buf, magic, sizeof(magic) - 1) != 0) return NULL;
    for (i = sizeof(magic) - 1; i + MODULE_HEADER + C64MEM_PORTS + RAM_SIZE <= len; i++)
        if (memcmp(buf + i, name, sizeof(name)) == 0) return buf + i + MODULE_HEADER + C64MEM_PORTS;
    return NULL;
}

/* Rips the snapshot as the ripper does at its reset positions, keeping the project settings. */
EXPORT int CharProject_LoadViceSnapshot(C64_CharProject *prj, const uint8_t *buf, uint32_t len)
{
    const uint8_t *ram = vice_ram(buf, len);
    if (!ram) return 0;
    CharArray_Resize(prj->CharArray, 256);
    if (prj->TileMode) TileArray_Resize(prj->TileArray, 256, prj->TileArray->Width, prj->TileArray->Height);
    free(prj->Map->Data); prj->Map->Data = NULL;
    TileMap_Resize(prj->Map, 40, 25);
    CharProject_RipChars(prj, ram, 0);
    CharProject_RipAttribs(prj, ram, 0);
    CharProject_RipTiles(prj, ram, 0, 0);
    CharProject_RipMap(prj, ram, 0, 0, 0, 0);
    return 1;
}
