/*
 * Drives the editing menu handlers of a started application on characters, the map and tiles,
 * checking the resulting pixels or cell values. Each test sets data and selections directly
 * through the project pointer and activates the window whose selection the handler should act on.
 * For the pixel rules, one Undo must also restore the characters.
 */
using System.Windows.Forms;
using Xunit;
using static CharPad.Module1;

namespace CharPad.Tests
{
    public unsafe class EditTests
    {
        /// <summary>
        /// Activates a child window of the main form by its field name and pumps messages before
        /// the next handler is raised.
        /// </summary>
        static void Activate(Form1 form, string window)
        {
            App.Field<Form>(form, window).Activate();
            App.Pump();
        }

        // a character as one number, row 0 in the top byte
        static ulong Char(C64_CharProject* prj, uint c)
        {
            // Shifts each row in below the earlier ones, so a top row of 0xC0 with the rest 0
            // reads 0xC000000000000000.
            ulong v = 0;
            for (int y = 0; y < 8; y++)
                v = v << 8 | prj->CharArray->Data[c * 8 + y];
            return v;
        }

        static void SetChar(C64_CharProject* prj, uint c, ulong v)
        {
            // Writes from the bottom row up, taking the low byte each time, so it inverts Char
            // exactly.
            for (int y = 7; y >= 0; y--, v >>= 8)
                prj->CharArray->Data[c * 8 + y] = (byte)v;
        }

        /// <summary>
        /// In mode 0 each bit is a pixel. In mode 1 the rules act on bit pairs: 0xD8, pairs 11 01
        /// 10 00, flips to 0x27, and a scroll moves by two bits. With cibuf[18] at 1 the mode 1
        /// flip mirrors single bits, so 0x80 becomes 0x01. The swaps trade pairs 11 and 01, or 10
        /// and 00, which turns blank rows into 0xAA.
        /// </summary>
        [Theory]
        [InlineData("mnu_FlipLR_Click", 0, 0xC000000000000000, 0x0300000000000000)]
        [InlineData("mnu_FlipLR_Click", 1, 0xD800000000000000, 0x2700000000000000)]
        [InlineData("mnu_FlipLR_Click", 1, 0xF08080E080808000, 0x0F01010701010100, 1)]
        [InlineData("mnu_FlipTB_Click", 0, 0x0100000000000002, 0x0200000000000001)]
        [InlineData("mnu_ReflectLR_Click", 0, 0xC000000000000000, 0xC300000000000000)]
        [InlineData("mnu_ReflectTB_Click", 0, 0x0102030400000009, 0x0102030404030201)]
        [InlineData("mnu_ScrollUp_Click", 0, 0x0100000000000080, 0x0000000000008001)]
        [InlineData("mnu_ScrollDown_Click", 0, 0x0100000000000080, 0x8001000000000000)]
        [InlineData("mnu_ScrollLeft_Click", 0, 0x8100000000000000, 0x0300000000000000)]
        [InlineData("mnu_ScrollLeft_Click", 1, 0x8100000000000000, 0x0600000000000000)]
        [InlineData("mnu_ScrollRight_Click", 1, 0x8100000000000000, 0x6000000000000000)]
        [InlineData("mnu_Negative_Click", 0, 0x0F000000000000FF, 0xF0FFFFFFFFFFFF00)]
        [InlineData("mnu_PixelSwapChrMc1_Click", 1, 0xD800000000000000, 0x7800000000000000)]
        [InlineData("mnu_PixelSwapMc2Tsp_Click", 1, 0xD800000000000000, 0xD2AAAAAAAAAAAAAA)]
        public void PixelRuleChangesOnlyTheSelectedCharactersInOneUndoStep(string handler, byte mode, ulong before, ulong after, byte colour = 11)
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                prj->MulticolourMode = mode;
                prj->cibuf[18] = colour;
                SetChar(prj, 1, before);
                SetChar(prj, 2, before);
                SetChar(prj, 3, before);
                // The selection is given end first, 2 back to 1, and still covers characters 1 and
                // 2; character 3 is the control.
                prj->CharArray->Selected = 2;
                prj->CharArray->SelEnd = 1;
                Activate(form, "formCharEdit");

                App.Click(form, handler);

                Assert.Equal(after, Char(prj, 1));
                Assert.Equal(after, Char(prj, 2));
                Assert.Equal(before, Char(prj, 3));
                App.Click(form, "mnu_Undo_Click");
                Assert.Equal(before, Char(prj, 2));
            }
        }

        [Fact]
        public void ReverseOrderThenCutAndPasteMoveCharactersWithTheirAttribs()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                C64_CharArray* chars = prj->CharArray;
                for (uint c = 0; c < 4; c++)
                {
                    // Each character holds only its number plus one in the bottom row, and the
                    // attribs 0x05 to 0x35 show where each one moved.
                    SetChar(prj, c, c + 1);
                    chars->Attribs[c] = (byte)(0x10 * c + 5);
                }
                Activate(form, "formChars");
                chars->Selected = 1;
                chars->SelEnd = 3;

                // Reversing characters 1 to 3 puts 4, 3, 2 there and carries character 3's attrib
                // 0x35 to slot 1.
                App.Click(form, "mnu_ReverseOrder_Click");
                Assert.Equal(new ulong[] { 1, 4, 3, 2 }, new[] { Char(prj, 0), Char(prj, 1), Char(prj, 2), Char(prj, 3) });
                Assert.Equal(0x35, chars->Attribs[1]);

                chars->SelEnd = 2;
                // Cutting 1 and 2 blanks them; pasting at 254 fills 254 and 255, and 255 gets 3
                // with its attrib 0x25.
                App.Click(form, "mnu_Cut_Click");
                Assert.Equal(0ul, Char(prj, 1) | Char(prj, 2));
                chars->Selected = chars->SelEnd = 254;
                App.Click(form, "mnu_Paste_Click");
                Assert.Equal(4ul, Char(prj, 254));
                Assert.Equal(3ul, Char(prj, 255));
                Assert.Equal(0x25, chars->Attribs[255]);
                Assert.Equal(2ul, Char(prj, 3));
            }
        }

        [Fact]
        public void MapPasteLandsAtTheSelectionTopLeftClippedAtTheEdge()
        {
            using (Form1 form = App.Start())
            {
                C64_TileMap* map = App.Project(form)->Map;
                map->Data[0] = 1; map->Data[1] = 2; map->Data[40] = 3; map->Data[41] = 4;
                map->SelX = 0; map->SelY = 0; map->SelW = 2; map->SelH = 2;
                Activate(form, "formMap");

                App.Click(form, "mnu_Copy_Click");
                // The paste takes the 1 x 1 selection as its top-left corner. The copied right
                // column falls off the 40-column map, leaving 1 and 3 in rows 23 and 24.
                map->SelX = 39; map->SelY = 23; map->SelW = 1; map->SelH = 1;
                App.Click(form, "mnu_Paste_Click");
                Assert.Equal(new ushort[] { 1, 3 }, new[] { map->Data[23 * 40 + 39], map->Data[24 * 40 + 39] });

                map->SelX = 0; map->SelY = 0; map->SelW = 2; map->SelH = 2;
                // With the map window active, FlipLR swaps cells within each selected row.
                App.Click(form, "mnu_FlipLR_Click");
                Assert.Equal(new ushort[] { 2, 1, 4, 3 }, new[] { map->Data[0], map->Data[1], map->Data[40], map->Data[41] });
            }
        }

        [Fact]
        public void TileCellsPasteCompressedAndTilePixelsFlipAndPasteAfterDecompression()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                C64_TileArray* tiles = prj->TileArray;
                prj->MulticolourMode = 0;
                for (int k = 0; k < 4; k++)
                    tiles->Data[k] = (ushort)(k + 1);
                SetChar(prj, 1, 0x8000000000000000);
                tiles->Selected = tiles->SelEnd = 0;
                Activate(form, "formTiles");

                App.Click(form, "mnu_Copy_Click");
                tiles->Selected = tiles->SelEnd = 5;
                App.Click(form, "mnu_Paste_Click");
                // Tile 5 starts at entry 20; while compressed, the paste copies the four character
                // indices unchanged.
                Assert.Equal(new ushort[] { 1, 2, 3, 4 }, new[] { tiles->Data[20], tiles->Data[21], tiles->Data[22], tiles->Data[23] });

                // Each cell now has its own character, so the flip moves the top-left pixel of
                // cell 20 to bit 0 of cell 21's top row.
                CharProject_DecompressAllData(prj);
                App.Click(form, "mnu_FlipLR_Click");
                Assert.Equal(0ul, Char(prj, tiles->Data[20]));
                Assert.Equal(0x0100000000000000ul, Char(prj, tiles->Data[21]));

                App.Click(form, "mnu_Copy_Click");
                tiles->Selected = tiles->SelEnd = 6;
                Activate(form, "formTileEdit");
                App.Click(form, "mnu_Paste_Click");
                // A paste in the tile editor after decompression gives tile 6 pixel copies in
                // characters of its own.
                Assert.NotEqual(tiles->Data[21], tiles->Data[25]);
                Assert.Equal(0x0100000000000000ul, Char(prj, tiles->Data[25]));
            }
        }

        [Fact]
        public void TilePixelsStayWhenTheTilesNeedMoreCharactersThanDecompressionGives()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                prj->MulticolourMode = 0;
                // 8 x 8 tiles have 64 cells each. Answering Yes to the flip's dialog leaves the
                // project compressed and character 0's pixel in place.
                Assert.True(TileArray_SetTileSize(prj->TileArray, 8, 8, true));
                SetChar(prj, 0, 0x8000000000000000);
                Activate(form, "formTiles");
                App.ClickAnswering(form, "mnu_FlipLR_Click", f => f.DialogResult = DialogResult.Yes);

                Assert.Equal(1, prj->cset_compressed);
                Assert.Equal(0x8000000000000000ul, Char(prj, 0));
            }
        }
    }
}
