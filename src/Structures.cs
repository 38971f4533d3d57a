using System.Runtime.InteropServices;

namespace CharPad
{
    // Mirrors of the native engine's structures (src/CharPad1/CharPad1.h); the engine allocates
    // and frees them, the forms reach them through pointers.

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct C64_CharArray
    {
        public uint Quantity;
        public uint Selected;
        public uint SelEnd;
        public byte* Data;
        public byte* Attribs;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct C64_TileArray
    {
        public uint Quantity;
        public uint Width;
        public uint Height;
        public uint Selected;
        public uint SelEnd;
        public ushort* Data;
        public byte* Colours;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct C64_TileMap
    {
        public uint Width;
        public uint Height;
        public uint SelX, SelY, SelW, SelH;
        public ushort* Data;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct C64_XTileArray
    {
        public uint Quantity;
        public uint Width;
        public uint Height;
        public byte* CharData;
        public byte* Attribs;
        public byte* Colours;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct C64_CharProject
    {
        public C64_CharArray* CharArray;
        public C64_TileArray* TileArray;
        public C64_TileMap* Map;
        private void* undo;
        public byte TileMode;
        public byte MulticolourMode;
        public byte CharacterColorMode;
        public byte pen;
        public byte material;
        public byte cset_compressed;
        private ushort padding;
        public byte RedrawAll;
        public byte ResetStates;
        public byte ReRenderChars;
        public byte ReRenderTiles;
        public byte ReRenderMap;
        public fixed byte cibuf[19];
    }
}
