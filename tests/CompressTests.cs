/*
 * Builds small character projects directly through the Module1 functions and records what the map
 * shows as pixel rows. It then runs the duplicate, unused and sort operations and checks the new
 * counts, the remapped indices and that the picture is unchanged. The last two tests start the
 * application, drive its menu handlers and check that a single Undo brings back the earlier
 * project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CharPad.Module1;

namespace CharPad.Tests
{
    public unsafe class CompressTests
    {
        /// <summary>A project of 8 characters (char i has rows of i, char 5 repeats char 4), 4 tiles of 2 x 2, a 4 x 2 map.</summary>
        static C64_CharProject* Make(ushort[] tiles, ushort[] map)
        {
            C64_CharProject* prj = CharProject_New();
            CharArray_SetCharacterQuantity(prj->CharArray, 8);
            // Byte i belongs to character i / 8, so rows 40 to 47 get 4 instead of 5. That makes
            // character 5 a pixel copy of character 4 and the only duplicate among the 8.
            for (int i = 0; i < 64; i++)
                prj->CharArray->Data[i] = (byte)(i / 8 == 5 ? 4 : i / 8);
            TileArray_SetTileQuantity(prj->TileArray, tiles.Length / 4);
            for (int i = 0; i < tiles.Length; i++)
                prj->TileArray->Data[i] = tiles[i];
            TileMap_SetSize(prj->Map, 4, 2);
            for (int i = 0; i < map.Length; i++)
                prj->Map->Data[i] = map[i];
            return prj;
        }

        /// <summary>The map's picture: the pixel rows of every character cell it shows.</summary>
        static string Picture(C64_CharProject* prj)
        {
            List<int> rows = new List<int>();
            C64_TileArray* t = prj->TileArray;
            // Goes from map cell to tile to character to pixel row, so the string compares what is
            // shown rather than indices: 8 cells times 4 characters times 8 rows give 256 numbers.
            for (int m = 0; m < prj->Map->Width * prj->Map->Height; m++)
                for (int k = 0; k < 4; k++)
                    for (int y = 0; y < 8; y++)
                        rows.Add(prj->CharArray->Data[t->Data[prj->Map->Data[m] * 4 + k] * 8 + y]);
            return string.Join(",", rows);
        }

        static ushort[] Tiles(C64_CharProject* prj) => Enumerable.Range(0, (int)prj->TileArray->Quantity * 4).Select(i => prj->TileArray->Data[i]).ToArray();
        static ushort[] Map(C64_CharProject* prj) => Enumerable.Range(0, 8).Select(i => prj->Map->Data[i]).ToArray();

        [Fact]
        public void DuplicatesAreMergedAndReferencesRemapped()
        {
            // Tiles 0 and 1 differ only in using character 5 or 4, tile 2 uses character 7 and
            // tile 3 is blank.
            C64_CharProject* prj = Make(new ushort[] { 1, 2, 5, 3, 1, 2, 4, 3, 7, 7, 7, 7, 0, 0, 0, 0 }, new ushort[] { 0, 1, 2, 3, 1, 0, 2, 2 });
            string picture = Picture(prj);

            CharProject_RemoveDuplicateChars(prj);
            Assert.Equal(7u, prj->CharArray->Quantity);
            // Character 5 merges into 4 and the characters above it move down one, so the 7s
            // become 6s and tiles 0 and 1 become equal.
            Assert.Equal(new ushort[] { 1, 2, 4, 3, 1, 2, 4, 3, 6, 6, 6, 6, 0, 0, 0, 0 }, Tiles(prj));

            CharProject_RemoveDuplicateTiles(prj);
            Assert.Equal(3u, prj->TileArray->Quantity);
            // Tile 1 merges into tile 0 and tiles 2 and 3 move down, so map entries 1, 2 and 3
            // become 0, 1 and 2.
            Assert.Equal(new ushort[] { 0, 0, 1, 2, 0, 0, 1, 1 }, Map(prj));
            Assert.Equal(picture, Picture(prj));
        }

        [Fact]
        public void UnusedTilesAndCharactersGoAndTheMapLooksTheSame()
        {
            // The map uses only tiles 2 and 0, which between them use only characters 1, 2 and 3.
            C64_CharProject* prj = Make(new ushort[] { 1, 1, 1, 1, 6, 6, 6, 6, 2, 3, 2, 3, 7, 7, 7, 7 }, new ushort[] { 2, 2, 0, 0, 2, 0, 2, 0 });
            string picture = Picture(prj);

            // Tiles go first, so the characters used only by the dropped tiles 1 and 3 count as
            // unused in the next call.
            CharProject_RemoveUnusedTiles(prj);
            CharProject_RemoveUnusedChars(prj);

            Assert.Equal(2u, prj->TileArray->Quantity);
            Assert.Equal(3u, prj->CharArray->Quantity);
            Assert.Equal(new ushort[] { 0, 0, 0, 0, 1, 2, 1, 2 }, Tiles(prj));
            Assert.Equal(picture, Picture(prj));
        }

        [Fact]
        public void TilesSortByTheirHighestMaterialKeepingOrderAmongEquals()
        {
            C64_CharProject* prj = Make(new ushort[] { 1, 1, 1, 1, 2, 0, 0, 0, 3, 3, 3, 3, 0, 0, 0, 0 }, new ushort[] { 0, 1, 2, 3, 0, 1, 2, 3 });
            // These attribute bytes differ only in their upper nibble; characters 0 and 3 keep the
            // project's starting attributes.
            prj->CharArray->Attribs[1] = 0x2B;
            prj->CharArray->Attribs[2] = 0x5B;
            string picture = Picture(prj);

            CharProject_SortTilesByMaterial(prj);

            // Tiles 2 and 3 tie and keep their order at the front, then tile 0, then tile 1 with
            // its 0x5B character.
            Assert.Equal(new ushort[] { 3, 3, 3, 3, 0, 0, 0, 0, 1, 1, 1, 1, 2, 0, 0, 0 }, Tiles(prj));
            Assert.Equal(picture, Picture(prj));
        }

        [Fact]
        public void DecompressionGivesEveryCellItsOwnCharacterAndCompressionTakesThemBack()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                prj->TileArray->Data[0] = 5;
                prj->CharArray->Data[5 * 8] = 0x81;

                App.Click(form, "mnu_Decompress_Click");
                Assert.Equal(1024u, prj->CharArray->Quantity);
                Assert.Equal(0, prj->cset_compressed);
                // Each of the 256 tiles times 4 cells now has its own character, numbered in cell
                // order, and character 0 holds the 0x81 row.
                Assert.Equal(Enumerable.Range(0, 1024).Select(i => (ushort)i), Tiles(prj));
                Assert.Equal(0x81, prj->CharArray->Data[0]);

                CharProject_RemoveDuplicateChars(prj);
                // All characters but the 0x81 one are equal, so two remain and the project counts
                // as compressed again.
                Assert.Equal(2u, prj->CharArray->Quantity);
                Assert.Equal(1, prj->cset_compressed);
                CharProject_DataChanged(prj);

                App.Click(form, "mnu_Undo_Click");
                Assert.Equal(1024u, prj->CharArray->Quantity);
            }
        }

        [Fact]
        public void CompressFromTheMenuIsOneUndoStep()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                prj->CharArray->Data[8] = 0x18;
                CharProject_DataChanged(prj);

                // OK the dialog with its default choices as soon as it is up
                App.ClickAnswering(form, "mnu_Compress_Click", f => f.DialogResult = DialogResult.OK);

                Assert.Equal(2u, prj->CharArray->Quantity);
                Assert.Equal(1u, prj->TileArray->Quantity);
                App.Click(form, "mnu_Undo_Click");
                // One Undo reverses the whole compression, restoring both counts and the changed
                // row.
                Assert.Equal(256u, prj->CharArray->Quantity);
                Assert.Equal(256u, prj->TileArray->Quantity);
                Assert.Equal(0x18, prj->CharArray->Data[8]);
            }
        }
    }
}
