/*
 * Saves projects and parts of them into memory through the Module1 stream functions and loads the
 * bytes back. The checks cover sizes, header bytes and round trips. One test drops a saved file
 * onto the running main form. Another test checks that each refused load returns 0 and leaves the
 * saved bytes unchanged.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CharPad.Module1;

namespace CharPad.Tests
{
    public unsafe class FilesTests
    {
        static byte[] Save(C64_CharProject* prj) => Bytes(s => CharProject_SaveProjectToStream(prj, s));

        /// <summary>
        /// The save function's result is ignored; the caller gets whatever bytes were written.
        /// </summary>
        static byte[] Bytes(System.Func<Stream, bool> save)
        {
            MemoryStream ms = new MemoryStream();
            save(ms);
            return ms.ToArray();
        }

        [Fact]
        public void DroppedProjectFileLoadsIntoEveryWindow()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                CharArray_SetCharacterQuantity(prj->CharArray, 300);
                // The 3 x 4 tiles and a cell pointing at character 299 only reload correctly if
                // all 300 characters come back.
                TileArray_SetTileSize(prj->TileArray, 3, 4, true);
                prj->TileArray->Data[5] = 299;
                string path = Path.GetTempFileName();
                File.WriteAllBytes(path, Save(prj));
                App.Click(form, "mnu_NewProject_Click");

                // Wraps the temp file path as FileDrop data, then raises the drop handler and one
                // timer tick before checking.
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
                App.Click(form, "Form1_DragDrop", drop);
                App.Click(form, "timer1_Tick");

                // The pointer is read again after the load.
                prj = App.Project(form);
                Assert.Equal(300u, prj->CharArray->Quantity);
                Assert.Equal(299, prj->TileArray->Data[5]);
                Assert.Equal(6, form.MdiChildren.Count(f => f.Visible));
                Assert.EndsWith(Path.GetFileName(path), form.Text);
                File.Delete(path);
            }
        }

        [Fact]
        public void SavedProjectHasTheCtmHeaderAndOpensAsTheSameProject()
        {
            C64_CharProject* prj = CharProject_New();
            prj->CharArray->Data[5] = 0x3C;
            prj->cset_compressed = 0;
            byte[] ctm = Save(prj);
            // The header is 20 bytes. Bytes 14 and 15 match the 2 x 2 tiles, 16 to 19 hold the 40
            // x 25 map as little-endian words, and byte 9 holds flags.
            Assert.Equal(new byte[] { (byte)'C', (byte)'T', (byte)'M', 5, 9, 0, 1, 11, 0, 1 | 2 | 4, 255, 0, 255, 0, 2, 2, 40, 0, 25, 0 }, ctm.Take(20));
            // Then come 9 bytes per character (8 rows and an attrib), 9 per tile (4 two-byte cells
            // and a colour) and 2 per map cell.
            Assert.Equal(20 + 256 * 9 + 256 * (4 * 2 + 1) + 40 * 25 * 2, ctm.Length);

            C64_CharProject* other = CharProject_New();
            Assert.Equal(1, CharProject_LoadProjectStream(other, new MemoryStream(ctm)));
            // Saving the loaded copy gives identical bytes.
            Assert.Equal(ctm, Save(other));

            // tile system off: no tile data, and the header's tile fields are not needed
            prj->TileMode = 0;
            ctm = Save(prj);
            // Tile mode off clears the 2 bit of the flags, turning 7 into 6, and drops the 256 x 9
            // bytes of tile data.
            Assert.Equal(6, ctm[9]);
            Assert.Equal(20 + 256 * 9 + 40 * 25 * 2, ctm.Length);
            ctm[12] = ctm[13] = ctm[14] = ctm[15] = 0;
            Assert.Equal(1, CharProject_LoadProjectStream(other, new MemoryStream(ctm)));
            Assert.Equal(0, other->TileMode);
        }

        [Fact]
        public void RefusedFileLeavesTheProjectAsItWas()
        {
            C64_CharProject* prj = CharProject_New();
            prj->Map->Data[7] = 9;
            byte[] before = Save(prj);
            byte[] truncated = before.Take(before.Length - 1).ToArray();
            byte[] badColour = (byte[])before.Clone();
            badColour[4] = 16;
            // An empty file, 3 bytes, the file short by one byte, and byte 4 set to 16 are each
            // refused with 0.
            foreach (byte[] file in new[] { new byte[0], new byte[] { 1, 2, 3 }, truncated, badColour })
                Assert.Equal(0, CharProject_LoadProjectStream(prj, new MemoryStream(file)));
            Assert.Equal(before, Save(prj));
        }

        [Fact]
        public void CharacterSetImportTakesQuantityFromSizeAndExportsWhatItHolds()
        {
            C64_CharProject* prj = CharProject_New();
            C64_CharArray* chars = prj->CharArray;
            byte[] file = Enumerable.Range(0, 24).Select(i => (byte)i).ToArray();
            // Without a load address, 24 bytes give 24 / 8 = 3 characters, which save back
            // unchanged.
            Assert.Equal(1, CharArray_LoadCharsetFromStreamAuto(chars, new MemoryStream(file)));
            Assert.Equal(3u, chars->Quantity);
            Assert.Equal(file, Bytes(s => CharArray_SaveCharsetToStream(chars, s)));

            // 8n+2 bytes: a load address, then n characters
            file = new byte[] { 0x00, 0x30 }.Concat(Enumerable.Repeat((byte)0x55, 16)).ToArray();
            // 18 is 8 x 2 + 2, so the first two bytes are skipped and 2 characters of 0x55 remain.
            Assert.Equal(1, CharArray_LoadCharsetFromStreamAuto(chars, new MemoryStream(file)));
            Assert.Equal(2u, chars->Quantity);
            Assert.Equal(0x55, chars->Data[0]);
            Assert.Equal(0, CharArray_LoadCharsetFromStreamAuto(chars, new MemoryStream(new byte[0])));
            Assert.Equal(2u, chars->Quantity);

            chars->Attribs[1] = 0x2D;
            // One byte per character in use, the second being the 0x2D just set.
            Assert.Equal(new byte[] { 11, 0x2D }, Bytes(s => CharArray_SaveAttribsToStream(chars, s)));
        }

        [Fact]
        public void TileAndMapImportsLoadOverExistingDataAndExportLowBytes()
        {
            C64_CharProject* prj = CharProject_New();
            C64_TileArray* tiles = prj->TileArray;
            C64_TileMap* map = prj->Map;
            tiles->Data[3] = 0x1FF;
            tiles->Data[4] = 77;
            map->Data[2] = 88;
            map->Data[999] = 0x102;

            // A 3-byte tileset overwrites only entries 0 to 2, leaving 0x1FF and 77 after them.
            Assert.True(TileArray_LoadTilesetFromStreamAuto(tiles, new MemoryStream(new byte[] { 1, 2, 3 })));
            Assert.Equal(new ushort[] { 1, 2, 3, 0x1FF, 77 }, Enumerable.Range(0, 5).Select(i => tiles->Data[i]));
            byte[] set = Bytes(s => TileArray_SaveTilesetToStream(tiles, s));
            // The export writes one byte per cell for all 256 x 4 cells, so 0x1FF comes out as its
            // low byte 0xFF.
            Assert.Equal(256 * 4, set.Length);
            Assert.Equal(0xFF, set[3]);
            tiles->Colours[1] = 5;
            Assert.Equal(new byte[] { 11, 5 }, Bytes(s => TileArray_SaveAttribsToStream(tiles, s)).Take(2));

            // Two bytes replace map cells 0 and 1, and cell 2 keeps 88.
            Assert.True(TileMap_LoadMapFromStreamAuto(map, new MemoryStream(new byte[] { 9, 8 })));
            Assert.Equal(new ushort[] { 9, 8, 88 }, Enumerable.Range(0, 3).Select(i => map->Data[i]));
            Assert.False(TileMap_LoadMapFromStreamAuto(map, new MemoryStream(new byte[0])));
            byte[] cells = Bytes(s => TileMap_SaveMapToStream(map, s));
            // 40 x 25 cells at one byte each, so 0x102 in cell 999 is written as 2.
            Assert.Equal(1000, cells.Length);
            Assert.Equal(2, cells[999]);
        }

        [Fact]
        public void TextExportListsEveryBlockAsBytes()
        {
            C64_CharProject* prj = CharProject_New();
            prj->CharArray->Data[1] = 0xA5;
            string path = Path.GetTempFileName();
            CharProject_SaveProjectDataAsAsmFilename(prj, path);
            string[] lines = File.ReadAllLines(path);
            File.Delete(path);

            string[] labels = { "charset_data:", "charset_attrib_data:", "tileset_data:", "tileset_colour_data:", "map_data:" };
            // 2048 is 256 characters x 8 rows and 1024 is 256 tiles x 4 cells. The rest are one
            // byte per character, tile or map cell.
            int[] sizes = { 2048, 256, 1024, 256, 1000 };
            for (int b = 0; b < labels.Length; b++)
            {
                int at = System.Array.IndexOf(lines, labels[b]);
                Assert.Contains("(" + sizes[b] + " bytes)", lines[at - 1]);
                // The .byte lines after each label must hold as many comma-separated values as the
                // size stated on the line before it.
                Assert.Equal(sizes[b], lines.Skip(at + 1).TakeWhile(l => l.StartsWith(".byte ")).Sum(l => l.Split(',').Length));
            }
            // lines[4] is the first character data line, and its second value is the 0xA5 set
            // above, in lower-case hex.
            Assert.StartsWith(".byte $00,$a5,$00", lines[4]);
        }
    }
}
