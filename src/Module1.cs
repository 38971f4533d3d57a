using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace CharPad
{
    /// <summary>
    /// The native engine's declarations (libCharPad1.so, built from src/CharPad1) and the managed
    /// helpers the forms call: drawing, native memory and the stream wrappers.
    /// </summary>
    public static unsafe class Module1
    {
        private const string Engine = "CharPad1.dll";

        #region Engine: lifecycle, runtime and undo
        [DllImport(Engine)] public static extern C64_CharProject* CharProject_New();
        [DllImport(Engine)] public static extern C64_CharArray* CharArray_New();
        [DllImport(Engine)] public static extern C64_TileArray* TileArray_New();
        [DllImport(Engine)] public static extern C64_TileMap* TileMap_New();
        [DllImport(Engine)] public static extern C64_XTileArray* XTileArray_New();
        [DllImport(Engine)] public static extern void CharProject_InitRuntime(C64_CharProject* prj);
        [DllImport(Engine)] public static extern void CharProject_ProjectUpdated(C64_CharProject* prj);
        [DllImport(Engine)] public static extern void CharProject_DataChanged(C64_CharProject* prj);
        [DllImport(Engine)] public static extern void CharProject_UndoCheckpoint(C64_CharProject* prj);
        [DllImport(Engine)] public static extern void CharProject_PerformUndo(C64_CharProject* prj, [MarshalAs(UnmanagedType.U1)] bool redo);
        [DllImport(Engine)] [return: MarshalAs(UnmanagedType.U1)] public static extern bool CharProject_UndoAvailable(C64_CharProject* prj, [MarshalAs(UnmanagedType.U1)] bool redo);
        #endregion

        #region Engine: quantities and sizes
        [DllImport(Engine)] public static extern void CharArray_SetCharacterQuantity(C64_CharArray* chars, int quantity);
        [DllImport(Engine)] public static extern void CharArray_InitMaskPattern(C64_CharArray* chars);
        [DllImport(Engine)] public static extern void TileArray_SetTileQuantity(C64_TileArray* tiles, int quantity);
        [DllImport(Engine)] public static extern void TileArray_InitMaskPattern(C64_TileArray* tiles);
        [DllImport(Engine)] public static extern void TileMap_InitDefaultMap(C64_TileMap* map);
        [DllImport(Engine)] public static extern void TileMap_SetSize(C64_TileMap* map, uint width, uint height);
        [DllImport(Engine)] public static extern void TileArray_ClampSelection(C64_TileArray* tiles, uint last);
        [DllImport(Engine)] [return: MarshalAs(UnmanagedType.U1)] public static extern bool TileArray_SetTileSize(C64_TileArray* tiles, int width, int height, [MarshalAs(UnmanagedType.U1)] bool keep);
        #endregion

        #region Engine: editing tools
        [DllImport(Engine)] public static extern void CharProject_SetColouringMethod(C64_CharProject* prj, int method, [MarshalAs(UnmanagedType.U1)] bool translate);
        [DllImport(Engine)] public static extern void CharProject_EnableTileSystem(C64_CharProject* prj, int width, int height);
        [DllImport(Engine)] public static extern void CharProject_DisableTileSystem(C64_CharProject* prj);
        [DllImport(Engine)] public static extern void CharProject_RemoveDuplicateChars(C64_CharProject* prj);
        [DllImport(Engine)] public static extern void CharProject_RemoveDuplicateTiles(C64_CharProject* prj);
        [DllImport(Engine)] public static extern void CharProject_RemoveUnusedTiles(C64_CharProject* prj);
        [DllImport(Engine)] public static extern void CharProject_RemoveUnusedChars(C64_CharProject* prj);
        [DllImport(Engine)] public static extern void CharProject_SortTilesByMaterial(C64_CharProject* prj);
        [DllImport(Engine)] public static extern void CharProject_DecompressAllData(C64_CharProject* prj);
        #endregion

        #region Engine: files (buffers in memory; a save with a null buffer returns the size)
        [DllImport(Engine)] static extern int CharProject_LoadProject(C64_CharProject* prj, byte* buf, uint len);
        [DllImport(Engine)] static extern uint CharProject_SaveProject(C64_CharProject* prj, byte* buf);
        [DllImport(Engine)] static extern int CharProject_LoadSeuck(C64_CharProject* prj, byte* buf, uint len);
        [DllImport(Engine)] static extern uint CharProject_SaveSeuck(C64_CharProject* prj, byte* buf);
        [DllImport(Engine)] static extern int CharProject_LoadViceSnapshot(C64_CharProject* prj, byte* buf, uint len);
        [DllImport(Engine)] static extern uint CharProject_SaveProjectDataAsAsm(C64_CharProject* prj, byte* buf);
        [DllImport(Engine)] static extern int CharArray_LoadCharsetAuto(C64_CharArray* chars, byte* buf, uint len);
        [DllImport(Engine)] static extern uint CharArray_SaveCharset(C64_CharArray* chars, byte* buf);
        [DllImport(Engine)] static extern uint CharArray_SaveAttribs(C64_CharArray* chars, byte* buf);
        [DllImport(Engine)] static extern int TileArray_LoadTilesetAuto(C64_TileArray* tiles, byte* buf, uint len);
        [DllImport(Engine)] static extern uint TileArray_SaveTileset(C64_TileArray* tiles, byte* buf);
        [DllImport(Engine)] static extern uint TileArray_SaveAttribs(C64_TileArray* tiles, byte* buf);
        [DllImport(Engine)] static extern int TileMap_LoadMapAuto(C64_TileMap* map, byte* buf, uint len);
        [DllImport(Engine)] static extern uint TileMap_SaveMap(C64_TileMap* map, byte* buf);
        #endregion

        #region Stream wrappers
        private delegate int Loader(byte* buf, uint len);
        private delegate uint Saver(byte* buf);

        /// <summary>Hands the whole stream, read from position 0, to a native loader.</summary>
        private static int Load(Stream s, Loader load)
        {
            MemoryStream ms = new MemoryStream();
            s.Position = 0;
            s.CopyTo(ms);
            byte[] b = ms.ToArray();
            fixed (byte* p = b)
                return load(p, (uint)b.Length);
        }

        /// <summary>Writes what a native saver produces; returns false when it produces nothing.</summary>
        private static bool Save(Stream s, Saver save)
        {
            byte[] b = new byte[save(null)];
            fixed (byte* p = b)
                save(p);
            s.Write(b, 0, b.Length);
            return b.Length > 0;
        }

        public static int CharProject_LoadProjectStream(C64_CharProject* prj, Stream s) => Load(s, (b, n) => CharProject_LoadProject(prj, b, n));
        public static int CharProject_LoadSeuckFromStream(C64_CharProject* prj, Stream s) => Load(s, (b, n) => CharProject_LoadSeuck(prj, b, n));
        public static bool CharProject_LoadBkgSeuckFromStream(C64_CharProject* prj, Stream s) => CharProject_LoadSeuckFromStream(prj, s) == 1;
        public static int CharProject_LoadViceSnapshotFromStream(C64_CharProject* prj, Stream s) => Load(s, (b, n) => CharProject_LoadViceSnapshot(prj, b, n));
        public static int CharArray_LoadCharsetFromStreamAuto(C64_CharArray* chars, Stream s) => Load(s, (b, n) => CharArray_LoadCharsetAuto(chars, b, n));
        public static bool TileArray_LoadTilesetFromStreamAuto(C64_TileArray* tiles, Stream s) => Load(s, (b, n) => TileArray_LoadTilesetAuto(tiles, b, n)) == 1;
        public static bool TileMap_LoadMapFromStreamAuto(C64_TileMap* map, Stream s) => Load(s, (b, n) => TileMap_LoadMapAuto(map, b, n)) == 1;
        public static bool CharProject_SaveProjectToStream(C64_CharProject* prj, Stream s) => Save(s, b => CharProject_SaveProject(prj, b));
        public static bool CharProject_SaveSeuckToStream(C64_CharProject* prj, Stream s) => Save(s, b => CharProject_SaveSeuck(prj, b));
        public static bool CharArray_SaveCharsetToStream(C64_CharArray* chars, Stream s) => Save(s, b => CharArray_SaveCharset(chars, b));
        public static bool CharArray_SaveAttribsToStream(C64_CharArray* chars, Stream s) => Save(s, b => CharArray_SaveAttribs(chars, b));
        public static bool TileArray_SaveTilesetToStream(C64_TileArray* tiles, Stream s) => Save(s, b => TileArray_SaveTileset(tiles, b));
        public static bool TileArray_SaveAttribsToStream(C64_TileArray* tiles, Stream s) => Save(s, b => TileArray_SaveAttribs(tiles, b));
        public static bool TileMap_SaveMapToStream(C64_TileMap* map, Stream s) => Save(s, b => TileMap_SaveMap(map, b));

        public static void CharProject_SaveProjectDataAsAsmFilename(C64_CharProject* prj, string fileName)
        {
            using (FileStream fs = File.Create(fileName))
                Save(fs, b => CharProject_SaveProjectDataAsAsm(prj, b));
        }
        #endregion

        #region Native memory
        public static void* @new(uint size)
        {
            return (void*)Marshal.AllocHGlobal((int)size);
        }

        public static void delete(void* p)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }
        #endregion

        #region Drawing
        /// <summary>The 16 C64 colours as ARGB.</summary>
        public static readonly int[] Palette =
        {
            unchecked((int)0xFF000000), unchecked((int)0xFFFFFFFF), unchecked((int)0xFF68372B), unchecked((int)0xFF70A4B2),
            unchecked((int)0xFF6F3D86), unchecked((int)0xFF588D43), unchecked((int)0xFF352879), unchecked((int)0xFFB8C76F),
            unchecked((int)0xFF6F4F25), unchecked((int)0xFF433900), unchecked((int)0xFF9A6759), unchecked((int)0xFF444444),
            unchecked((int)0xFF6C6C6C), unchecked((int)0xFF9AD284), unchecked((int)0xFF6C5EB5), unchecked((int)0xFF959595)
        };

        /// <summary>
        /// The char colour of a cell showing character chr inside tile (or -1 outside a tile).
        /// </summary>
        public static int CellColour(C64_CharProject* prj, uint chr, int tile)
        {
            if (prj->CharacterColorMode == 2)
                return prj->CharArray->Attribs[chr] & 15;
            if (prj->CharacterColorMode == 1 && tile >= 0)
                return prj->TileArray->Colours[tile] & 15;
            return prj->cibuf[18];
        }

        /// <summary>
        /// ARGB of pixel (x, y) of character chr in a cell of char colour col; shades is material
        /// vision.
        /// </summary>
        public static int PixelColour(C64_CharProject* prj, uint chr, int x, int y, int col, bool shades)
        {
            int row = prj->CharArray->Data[chr * 8 + y];
            bool multi = prj->MulticolourMode != 0 && col >= 8;
            int bits = multi ? (row >> (6 - (x & 6))) & 3 : ((row >> (7 - x)) & 1) * 3;
            if (shades)
            {
                int grey = (prj->CharArray->Attribs[chr] >> 4) * 17;
                return bits != 0 ? unchecked((int)0xFF000000) | grey * 0x10101 : unchecked((int)0xFF000000);
            }
            return Palette[bits == 3 ? col & (multi ? 7 : 15) : prj->cibuf[15 + bits]];
        }

        /// <summary>
        /// Draws character chr 1:1 at dst (stride in pixels); invert marks a selection.
        /// </summary>
        public static void DrawChar(int* dst, int stride, C64_CharProject* prj, uint chr, int col, bool shades, bool invert)
        {
            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 8; x++)
                    dst[y * stride + x] = chr < prj->CharArray->Quantity
                        ? PixelColour(prj, chr, x, y, col, shades) ^ (invert ? 0xFFFFFF : 0)
                        : SystemColors.ControlDarkDark.ToArgb();
        }

        /// <summary>
        /// Draws tile t 1:1 at dst (stride in pixels).
        /// </summary>
        public static void DrawTile(int* dst, int stride, C64_CharProject* prj, uint t, bool shades, bool invert)
        {
            C64_TileArray* tiles = prj->TileArray;
            for (uint cy = 0; cy < tiles->Height; cy++)
                for (uint cx = 0; cx < tiles->Width; cx++)
                {
                    uint chr = tiles->Data[(t * tiles->Height + cy) * tiles->Width + cx];
                    DrawChar(dst + cy * 8 * stride + cx * 8, stride, prj, chr, CellColour(prj, chr, (int)t), shades, invert);
                }
        }

        /// <summary>
        /// Draws map cell value v 1:1 at dst: a tile with the tile system on, else a character.
        /// </summary>
        public static void DrawMapCell(int* dst, int stride, C64_CharProject* prj, uint v, bool shades)
        {
            if (prj->TileMode != 0)
                DrawTile(dst, stride, prj, v, shades, false);
            else
                DrawChar(dst, stride, prj, v, CellColour(prj, v, -1), shades, false);
        }

        /// <summary>
        /// A 1:1 bitmap of cols x rows characters (chars true) or tiles, starting at item row
        /// skipRows; the selected range is drawn inverted and shades is material vision.
        /// </summary>
        public static Bitmap RenderItems(C64_CharProject* prj, int cols, int rows, int skipRows, bool chars, bool shades)
        {
            int iw = chars ? 8 : (int)prj->TileArray->Width * 8;
            int ih = chars ? 8 : (int)prj->TileArray->Height * 8;
            uint quantity = chars ? prj->CharArray->Quantity : prj->TileArray->Quantity;
            uint sel1 = chars ? prj->CharArray->Selected : prj->TileArray->Selected;
            uint sel2 = chars ? prj->CharArray->SelEnd : prj->TileArray->SelEnd;
            return Paint(cols * iw, rows * ih, (px, stride) =>
            {
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < cols; c++)
                    {
                        long item = (long)(skipRows + r) * cols + c;
                        if (item >= quantity)
                            continue;
                        bool invert = item >= Math.Min(sel1, sel2) && item <= Math.Max(sel1, sel2);
                        int* dst = px + r * ih * stride + c * iw;
                        if (chars)
                            DrawChar(dst, stride, prj, (uint)item, CellColour(prj, (uint)item, -1), shades, invert);
                        else
                            DrawTile(dst, stride, prj, (uint)item, shades, invert);
                    }
            });
        }

        /// <summary>
        /// The dashed grid of a zoomed view: lines every cw and ch pixels over width x height.
        /// </summary>
        public static void DrawGrid(Graphics g, int width, int height, int cw, int ch)
        {
            using (Pen pen_grid = new Pen(Color.FromArgb(-13421773)))
            {
                pen_grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                for (int i = 0; i <= width; i += cw)
                    g.DrawLine(pen_grid, i, 0, i, height);
                for (int j = 0; j <= height; j += ch)
                    g.DrawLine(pen_grid, 0, j, width, j);
            }
        }

        public delegate void Painter(int* px, int stride);

        /// <summary>
        /// A width x height bitmap (at least 1 x 1) filled with the window background, then drawn by
        /// painter at 1:1.
        /// </summary>
        public static Bitmap Paint(int width, int height, Painter painter)
        {
            Bitmap bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height), PixelFormat.Format32bppArgb);
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            int* px = (int*)bd.Scan0;
            for (int i = 0; i < bmp.Width * bmp.Height; i++)
                px[i] = SystemColors.ControlDarkDark.ToArgb();
            painter(px, bd.Stride / 4);
            bmp.UnlockBits(bd);
            return bmp;
        }
        #endregion

        #region Engine: pixels of a grid of characters (a tile's cells, or one character as 1 x 1)
        [DllImport(Engine)] public static extern void CharGrid_PaintPixel(C64_CharProject* prj, ushort* cells, int width, int height, int tile, int x, int y, int pen, int size);
        [DllImport(Engine)] public static extern void CharGrid_FloodFill(C64_CharProject* prj, ushort* cells, int width, int height, int tile, int x, int y, int pen);
        #endregion

        #region Engine: map tools
        [DllImport(Engine)] [return: MarshalAs(UnmanagedType.U1)] public static extern bool TileMap_FloodFill(C64_TileMap* map, uint x, uint y, ushort value);
        #endregion

        #region Engine: edit menu (target 0 the selected characters, 1 the selected tiles, 2 the map selection)
        public enum EditOp { ScrollUp, ScrollDown, ScrollLeft, ScrollRight, FlipLR, FlipTB, ReflectLR, ReflectTB, Negative, PixelSwap }
        [DllImport(Engine)] public static extern void Edit_Transform(C64_CharProject* prj, int target, EditOp op, int a, int b);
        [DllImport(Engine)] public static extern void Edit_SelectAll(C64_CharProject* prj, int target);
        [DllImport(Engine)] public static extern void Edit_Clear(C64_CharProject* prj, int target);
        [DllImport(Engine)] public static extern void Edit_ReverseOrder(C64_CharProject* prj, int target);
        [DllImport(Engine)] public static extern void CharArray_CopySelection(C64_CharArray* chars, C64_CharArray* buf);
        [DllImport(Engine)] public static extern void CharArray_PasteSelection(C64_CharArray* chars, C64_CharArray* buf);
        [DllImport(Engine)] public static extern void TileArray_CopySelection(C64_CharProject* prj, C64_TileArray* buf, C64_XTileArray* xbuf);
        [DllImport(Engine)] public static extern void TileArray_PasteSelection(C64_CharProject* prj, C64_TileArray* buf, C64_XTileArray* xbuf);
        [DllImport(Engine)] public static extern void TileMap_CopySelection(C64_TileMap* map, C64_TileMap* buf);
        [DllImport(Engine)] public static extern void TileMap_PasteSelection(C64_TileMap* map, C64_TileMap* buf);
        #endregion

        #region Engine: snapshot ripper (ram is the 64K of a snapshot; order 0..7 as the format combos)
        [DllImport(Engine)] public static extern void CharProject_RipChars(C64_CharProject* prj, byte* ram, int addr);
        [DllImport(Engine)] public static extern void CharProject_RipAttribs(C64_CharProject* prj, byte* ram, int addr);
        [DllImport(Engine)] public static extern void CharProject_RipTiles(C64_CharProject* prj, byte* ram, int addr, int order);
        [DllImport(Engine)] public static extern void CharProject_RipMap(C64_CharProject* prj, byte* ram, int addr, int order, byte xor, int ror);
        #endregion
    }
}
