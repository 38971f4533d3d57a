/*
 * Exercises the tile windows: the tile set picker, the size and quantity controls, and the tile
 * editor's char, pen and flood-fill tools. The window tests invoke private handlers on forms from
 * a started main form. They then read both the project memory and the status and toolbar text that
 * the handlers update. The last test calls the grid painting functions directly on a small grid of
 * character numbers, so several characters are drawn as one surface.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CharPad.Module1;

namespace CharPad.Tests
{
    public unsafe class TileTests
    {
        static MouseEventArgs At(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

        /// <summary>
        /// Types into the quantity box and sends Enter, which makes the box apply its text.
        /// </summary>
        static void Quantity(FormTiles tiles, string text)
        {
            App.Field<ToolStripTextBox>(tiles, "tstbx_Quantity").Text = text;
            App.Click(tiles, "tstbx_Quantity_KeyPress", new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void ClickingTheTileSetSelectsTheTileAndTheStatusNamesIt()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormTiles tiles = App.Field<FormTiles>(form, "formTiles");
                // Tiles are drawn 32 pixels apart, so perRow tiles fit across the box. The click
                // at column 2, row 1 picks tile perRow + 2, for example tile 10 in a 256-pixel
                // box.
                int perRow = App.Field<PictureBox>(tiles, "pbx_Tiles").Width / 32;

                App.Click(tiles, "pbx_Tiles_MouseDown", At(2 * 32 + 5, 32 + 5));
                // The move at the same point keeps the range one tile long, so Selected and SelEnd
                // are equal.
                App.Click(tiles, "pbx_Tiles_MouseMove", At(2 * 32 + 5, 32 + 5));

                Assert.Equal((uint)(perRow + 2), prj->TileArray->Selected);
                Assert.Equal((uint)(perRow + 2), prj->TileArray->SelEnd);
                Assert.Equal("Tile : " + (perRow + 2), App.Field<ToolStripStatusLabel>(tiles, "toolStripStatusLabel1").Text);
            }
        }

        [Fact]
        public void ASizeChangeKeepsEachTilesTopLeftPartAndTheComboShowsIt()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormTiles tiles = App.Field<FormTiles>(form, "formTiles");
                TileArray_InitMaskPattern(prj->TileArray);

                // Going from 2 by 2 to 3 by 1 keeps each tile's top row and fills the new third
                // cell with 0. Tile 5 starts at Data[5 * 3] and reads 20, 21, 0.
                Assert.True(TileArray_SetTileSize(prj->TileArray, 3, 1, true));
                // The size was changed outside the form, so UpdateForm refreshes the combo and the
                // status; 256 tiles * 3 cells = 768 bytes.
                tiles.UpdateForm();

                ushort* t5 = prj->TileArray->Data + 5 * 3;
                Assert.Equal(new[] { 20, 21, 0 }, new[] { (int)t5[0], t5[1], t5[2] });
                Assert.Equal("3 x 1", App.Field<ToolStripComboBox>(tiles, "tscbx_Size").Text);
                Assert.Equal("Data Size: 768 Bytes", App.Field<ToolStripStatusLabel>(tiles, "toolStripStatusLabel2").Text);
            }
        }

        [Fact]
        public void TheQuantityBoxTakesOneTo8192AndClampsSelectionAndMap()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormTiles tiles = App.Field<FormTiles>(form, "formTiles");
                CharProject_DecompressAllData(prj);
                // 0 and 8193 are outside 1 to 8192 and leave the quantity at 256.
                Quantity(tiles, "0");
                Quantity(tiles, "8193");
                Assert.Equal(256u, prj->TileArray->Quantity);
                // Entering the current quantity changes nothing, so cset_compressed stays 0; the
                // real change to 8192 sets it to 1.
                Quantity(tiles, "256");
                Assert.Equal(0, prj->cset_compressed);
                Quantity(tiles, "8192");
                Assert.Equal(8192u, prj->TileArray->Quantity);
                Assert.Equal(1, prj->cset_compressed);

                prj->TileArray->Selected = prj->TileArray->SelEnd = 10;
                prj->Map->Data[0] = 200;
                // Shrinking to 3 tiles moves the selection from 10 to the last tile, 2, and resets
                // the map cell that named tile 200 to 0; the box then shows the accepted value.
                Quantity(tiles, "3");
                Assert.Equal(3u, prj->TileArray->Quantity);
                Assert.Equal(2u, prj->TileArray->Selected);
                Assert.Equal(0, prj->Map->Data[0]);
                Assert.Equal("3", App.Field<ToolStripTextBox>(tiles, "tstbx_Quantity").Text);
            }
        }

        [Fact]
        public void TheCharToolPutsTheSelectedCharacterIntoTheClickedCell()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormTileEdit edit = App.Field<FormTileEdit>(form, "formTileEdit");
                // Selects the char tool before the press.
                App.Click(edit, "btn_Char_Click");
                prj->CharArray->Selected = 7;
                prj->TileArray->Selected = 4;
                prj->cset_compressed = 0;

                // The point (67, 67) is cell 1, 1 of tile 4's 2 by 2 grid, stored row by row at 4
                // * 4 + 1 * 2 + 1 = Data[19], which takes char 7.
                App.Click(edit, "pbx_Edit_MouseDown", At(67, 67));
                // A move with no button pressed only updates the status text, which names the cell
                // and the char under the pointer.
                App.Click(edit, "pbx_Edit_MouseMove", new MouseEventArgs(MouseButtons.None, 0, 67, 67, 0));

                Assert.Equal(new ushort[] { 0, 0, 0, 7 }, Enumerable.Range(16, 4).Select(i => prj->TileArray->Data[i]));
                Assert.Equal("Cell : 1, 1  Char : 7", App.Field<ToolStripStatusLabel>(edit, "toolStripStatusLabel1").Text);
                Assert.Equal(1, prj->cset_compressed);
            }
        }

        [Fact]
        public void APixelPaintedAfterDecompressionChangesOnlyThatTile()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormTileEdit edit = App.Field<FormTileEdit>(form, "formTileEdit");
                CharProject_DecompressAllData(prj);
                prj->TileArray->Selected = 2;

                // The press is at pixel column 9, which is cell 1 of the top row, Data[2 * 4 + 1].
                // The test expects decompression to have given that cell a character no other cell
                // uses: only that character's first byte changes, to 0xC0, and every other
                // character byte stays 0.
                App.Click(edit, "pbx_Edit_MouseDown", At(9 * 8 + 2, 2));

                uint chr = prj->TileArray->Data[2 * 4 + 1];
                for (uint i = 0; i < prj->CharArray->Quantity * 8; i++)
                    Assert.Equal(i == chr * 8 ? 0xC0 : 0, prj->CharArray->Data[i]);
            }
        }

        [Fact]
        public void PenAndFloodFillSpanTheGridsCellsAndMixHiresWithMultiColour()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                byte* d = prj->CharArray->Data;
                // A grid of four character numbers; the width and height arguments decide whether
                // it is read as 2 by 1 or as 2 by 2.
                ushort* cells = stackalloc ushort[] { 1, 2, 3, 4 };

                prj->MulticolourMode = 0;
                // Char 1 gets a vertical line at bit 4 in every row, which splits it into a left
                // area and a right area.
                for (int y = 0; y < 8; y++)
                    d[8 + y] = 0x10;
                // The hires fill from (0, 0) stops at the line: char 1 row 0 becomes 0xF0, and
                // char 2, beyond the line, stays 0.
                CharGrid_FloodFill(prj, cells, 2, 1, -1, 0, 0, 3);
                Assert.True(d[8] == 0xF0 && d[16] == 0);
                // The fill from (5, 7), right of the line, crosses the cell edge into char 2, so
                // char 1's right half and all of char 2 are set.
                CharGrid_FloodFill(prj, cells, 2, 1, -1, 5, 7, 2);
                Assert.True(d[15] == 0xFF && d[16] == 0xFF && d[23] == 0xFF);

                prj->MulticolourMode = 1;
                // Starting the grid at cells + 2 makes chars 3 and 4 the 2 by 1 grid, so pixel (7,
                // 7) is the last pixel of char 3's row 7, and its bit pair becomes 01.
                CharGrid_PaintPixel(prj, cells + 2, 2, 1, -1, 7, 7, 1, 2);
                // On the 2 by 2 grid of chars 1 to 4, pixel (15, 15) lies in char 4's row 7; the
                // first rows of chars 3 and 4 stay 0.
                CharGrid_PaintPixel(prj, cells, 2, 2, -1, 15, 15, 2, 2);
                Assert.True(d[24 + 7] == 0x01 && d[32 + 7] == 0x42 && d[32] == 0 && d[24] == 0);

                // With per-char colouring and attribute 3 on char 1, the fill from (0, 0) leaves
                // char 1 at 0xFF, while char 2 becomes 0x55, the pair 01 in each of its four
                // double-width pixels. The two characters are filled in different modes.
                prj->CharacterColorMode = 2;
                prj->CharArray->Attribs[1] = 3;
                CharGrid_FloodFill(prj, cells, 2, 1, -1, 0, 0, 1);
                Assert.True(d[8] == 0xFF && d[16] == 0x55 && d[23] == 0x55);
            }
        }
    }
}
