/*
 * Drives the map window's handlers with synthetic mouse and key events. It checks map cells, the
 * tile or character selection, the map selection and the scroll bars. Cell coordinates become
 * pixel positions for the starting zoom, with the cell size chosen by whether the tile system is
 * on.
 */
using System.Windows.Forms;
using Xunit;
using static CharPad.Module1;

namespace CharPad.Tests
{
    public unsafe class MapTests
    {
        // at the starting zoom 2 a map cell is 32 pixels with 2 x 2 tiles, 16 with characters
        static MouseEventArgs At(int x, int y, int cell, MouseButtons b = MouseButtons.Left)
        {
            // Adds 4 pixels to land inside the cell rather than on its edge: cell (3, 2) with
            // 32-pixel cells becomes (100, 68).
            return new MouseEventArgs(b, 1, x * cell + 4, y * cell + 4, 0);
        }

        /// <summary>
        /// Row-major, so it follows the map width after a resize.
        /// </summary>
        static ushort Cell(C64_CharProject* prj, int x, int y) => prj->Map->Data[y * prj->Map->Width + x];

        static void Size(FormMap map, string box, string text, char key = '\r')
        {
            App.Field<ToolStripTextBox>(map, box).Text = text;
            App.Click(map, box + "_KeyPress", new KeyPressEventArgs(key));
        }

        [Fact]
        public void SizeBoxesResizeKeepingTheTopLeftAndRefuseOtherInput()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormMap map = App.Field<FormMap>(form, "formMap");
                prj->Map->Data[5 * 40 + 5] = 3;
                prj->Map->Data[24 * 40 + 39] = 2;

                // Shrinking to 10 x 6 drops (39, 24) and every cell right of column 9. Widening
                // back to 20 therefore gives 0 at (15, 5), while (5, 5) keeps its 3.
                Size(map, "tstbx_Width", "10");
                Size(map, "tstbx_Height", "6");
                Size(map, "tstbx_Width", "20");
                Assert.Equal(20u, prj->Map->Width);
                Assert.Equal(6u, prj->Map->Height);
                Assert.Equal(3, Cell(prj, 5, 5));
                Assert.Equal(0, Cell(prj, 15, 5));

                // 0, 8193 and a non-number are rejected, the height box gets 'a' instead of Enter,
                // and the width box shows 20 again.
                foreach (string bad in new[] { "0", "8193", "x" })
                    Size(map, "tstbx_Width", bad);
                Size(map, "tstbx_Height", "30", 'a');
                Assert.Equal(20u, prj->Map->Width);
                Assert.Equal(6u, prj->Map->Height);
                Assert.Equal("20", App.Field<ToolStripTextBox>(map, "tstbx_Width").Text);
            }
        }

        [Fact]
        public void FloodFillTakesOnlyCellsJoinedSideBySide()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormMap map = App.Field<FormMap>(form, "formMap");
                TileMap_SetSize(prj->Map, 12, 12);
                // The diagonal of 7s walls off the cells with x < y from those above it.
                for (int i = 0; i < 12; i++)
                    prj->Map->Data[i * 12 + i] = 7;
                prj->TileArray->Selected = 5;
                App.Click(map, "btn_Flood_Click");

                // Filling from (0, 1) turns only cells with x < y into tile 5; cells touching them
                // only at corners are not reached.
                App.Click(map, "pbx_Map_MouseDown", At(0, 1, 32));
                App.Click(map, "pbx_Map_MouseUp", At(0, 1, 32));

                for (int y = 0; y < 12; y++)
                    for (int x = 0; x < 12; x++)
                        Assert.Equal(x < y ? 5 : x == y ? 7 : 0, Cell(prj, x, y));
                Assert.True(CharProject_UndoAvailable(prj, false));
            }
        }

        [Fact]
        public void DropperSelectsTheTileOrTheCharacterUnderThePointer()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormMap map = App.Field<FormMap>(form, "formMap");
                prj->Map->Data[2 * 40 + 3] = 9;
                App.Click(map, "btn_Dropper_Click");

                // Cell (3, 2) holds 9, which becomes the whole tile selection while the character
                // selection stays 0.
                App.Click(map, "pbx_Map_MouseDown", At(3, 2, 32));
                Assert.Equal(9u, prj->TileArray->Selected);
                Assert.Equal(9u, prj->TileArray->SelEnd);
                Assert.Equal(0u, prj->CharArray->Selected);

                prj->TileMode = 0;
                // With tiles off, cells are 16 pixels and the same value 9 is taken as a
                // character.
                App.Click(map, "pbx_Map_MouseDown", At(3, 2, 16));
                Assert.Equal(9u, prj->CharArray->Selected);
                Assert.Equal(9u, prj->CharArray->SelEnd);
            }
        }

        [Fact]
        public void PenStrokeIsOneUndoStep()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormMap map = App.Field<FormMap>(form, "formMap");
                prj->TileMode = 0;
                prj->CharArray->Selected = 4;
                App.Click(map, "btn_Pen2_Click");

                // The stroke ends with the 2 x 2 block from (1, 1) set to 4. A move with no button
                // to (10, 10) paints nothing before the second press.
                App.Click(map, "pbx_Map_MouseDown", At(39, 24, 16));
                App.Click(map, "pbx_Map_MouseMove", At(1, 1, 16));
                App.Click(map, "pbx_Map_MouseUp", At(1, 1, 16));
                App.Click(map, "pbx_Map_MouseMove", At(10, 10, 16, MouseButtons.None));
                App.Click(map, "pbx_Map_MouseDown", At(1, 1, 16));
                App.Click(map, "pbx_Map_MouseUp", At(1, 1, 16));

                Assert.Equal(4, Cell(prj, 39, 24));
                Assert.Equal(4, Cell(prj, 1, 1) & Cell(prj, 2, 1) & Cell(prj, 1, 2) & Cell(prj, 2, 2));
                Assert.Equal(0, Cell(prj, 3, 1) | Cell(prj, 10, 10));

                // One Undo clears every painted cell and leaves nothing more to undo.
                App.Click(form, "mnu_Undo_Click");
                Assert.Equal(0, Cell(prj, 39, 24) | Cell(prj, 1, 1) | Cell(prj, 2, 2));
                Assert.False(CharProject_UndoAvailable(prj, false));
            }
        }

        [Fact]
        public void SelectionDragIsKeptInsideTheMapAndPanScrolls()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormMap map = App.Field<FormMap>(form, "formMap");

                App.Click(map, "pbx_Map_MouseDown", At(5, 4, 32));
                // Dragging from (5, 4) past the left edge stops at column 0, giving a selection 6
                // wide over rows 1 to 4.
                App.Click(map, "pbx_Map_MouseMove", At(-2, 1, 32));
                Assert.Equal(new uint[] { 0, 1, 6, 4 }, new[] { prj->Map->SelX, prj->Map->SelY, prj->Map->SelW, prj->Map->SelH });

                TileMap_SetSize(prj->Map, 200, 200);
                map.UpdateForm();
                App.Click(map, "btn_Pan_Click");
                App.Click(map, "pbx_Map_MouseDown", At(10, 10, 32));
                // Dragging the pan 3 cells left and 2 up scrolls the view 3 and 2 cells.
                App.Click(map, "pbx_Map_MouseMove", At(7, 8, 32));
                Assert.Equal(3, App.Field<HScrollBar>(map, "scb_ScrollX").Value);
                Assert.Equal(2, App.Field<VScrollBar>(map, "scb_ScrollY").Value);
            }
        }
    }
}
