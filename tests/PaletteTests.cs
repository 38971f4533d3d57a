/*
 * Drives the palette panel and the native colouring and tile-system functions, and checks the
 * project memory they change. The window tests start the main form through App and reach its
 * native project through a pointer. They set selections and modes directly in that memory, then
 * invoke private handlers with made-up mouse arguments, and App pumps messages after each one. The
 * other tests make their own project with CharProject_New, call the exported functions directly
 * and free the project with CharProject_Delete at the end.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;
using static CharPad.Module1;

namespace CharPad.Tests
{
    public unsafe class PaletteTests
    {
        /// <summary>
        /// Frees a project made by CharProject_New; only the tests that allocate their own project
        /// call it, and projects read from a running form are never passed to it here.
        /// </summary>
        [DllImport("CharPad1.dll")] static extern void CharProject_Delete(C64_CharProject* prj);

        /// <summary>
        /// Gives a mouse press 5 pixels inside a palette cell, taking cells as 20 pixels wide and
        /// 16 tall: Cell(5, 1) presses at (105, 21).
        /// </summary>
        static MouseEventArgs Cell(int col, int row) => new MouseEventArgs(MouseButtons.Left, 1, col * 20 + 5, row * 16 + 5, 0);

        /// <summary>
        /// Runs once for each colouring method 0, 1 and 2. Only method 1 writes the picked colour
        /// to the selected tiles and only method 2 writes it to the selected characters, while all
        /// three change cibuf[18].
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void CharPenColourGoesToTheSelectionOfItsColouringMethod(int method)
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormProject palette = App.Field<FormProject>(form, "formProject");
                prj->CharacterColorMode = (byte)method;
                // The character selection is given backwards, 4 to 2; the expectations below show
                // that chars 2 to 4 are coloured, so the range is used in either order.
                prj->CharArray->Selected = 4; prj->CharArray->SelEnd = 2;
                prj->TileArray->Selected = 1; prj->TileArray->SelEnd = 3;
                // Char 3 gets a high nibble so the test can show that method 2 replaces only the
                // low nibble: 0x5B becomes 0x5D when colour 13 is picked.
                prj->CharArray->Attribs[3] = 0x5B;

                // Column 5, row 1 of the palette is expected to hold colour 13.
                App.Click(palette, "pbx_PaletteColours_MouseDown", Cell(5, 1));

                Assert.Equal(13, prj->cibuf[18]);
                // Tiles 0 to 4: under method 1 the selected tiles 1 to 3 take 13 and tiles 0 and 4
                // keep the default 11; the other methods leave all five at 11.
                Assert.Equal(new[] { 11, 13, 13, 13, 11 }.Select(c => method == 1 ? c : 11), Enumerable.Range(0, 5).Select(i => (int)prj->TileArray->Colours[i]));
                // Chars 1 to 5: under method 2, chars 2 to 4 get low nibble 13, so char 3 reads
                // 0x5D; otherwise char 3 keeps 0x5B and the rest stay 11.
                Assert.Equal(new[] { 11, 13, 0x5D, 13, 11 }.Select((c, i) => method == 2 ? c : i == 2 ? 0x5B : 11), Enumerable.Range(1, 5).Select(i => (int)prj->CharArray->Attribs[i]));

                // With pen 0 the pick goes to cibuf[15] instead of cibuf[18], as the next
                // assertion shows; the first pick, made before pen was set, went to cibuf[18].
                prj->pen = 0;
                App.Click(palette, "pbx_PaletteColours_MouseDown", Cell(2, 0));
                Assert.Equal(new byte[] { 2, 13 }, new[] { prj->cibuf[15], prj->cibuf[18] });

                // Each undo reverts one pick, so two undos bring back the start values 9 and 11
                // and char 2's attribute 11, which only method 2 had changed.
                App.Click(form, "mnu_Undo_Click");
                App.Click(form, "mnu_Undo_Click");
                Assert.Equal(new byte[] { 9, 11, 11 }, new[] { prj->cibuf[15], prj->cibuf[18], prj->CharArray->Attribs[2] });
            }
        }

        [Fact]
        public void MaterialGoesToTheSelectedCharacters()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                prj->CharArray->Selected = 1; prj->CharArray->SelEnd = 2;

                // The materials cell at column 3, row 1 is expected to pick material 11, which
                // goes into the high nibble of chars 1 and 2 while their colour 11 stays in the
                // low nibble: 11 * 16 + 11 = 0xBB. Chars 0 and 3 lie outside the selection and
                // keep 11.
                App.Click(App.Field<FormProject>(form, "formProject"), "pbx_PaletteMaterials_MouseDown", Cell(3, 1));

                Assert.Equal(11, prj->material);
                Assert.Equal(new byte[] { 11, 0xBB, 0xBB, 11 }, new[] { prj->CharArray->Attribs[0], prj->CharArray->Attribs[1], prj->CharArray->Attribs[2], prj->CharArray->Attribs[3] });
            }
        }

        [Fact]
        public void SetColouringMethodTranslatesColoursBetweenMethods()
        {
            C64_CharProject* prj = CharProject_New();
            C64_CharArray* c = prj->CharArray;
            C64_TileArray* t = prj->TileArray;
            // A global colour of 5 and a char attribute with high nibble 3 are the inputs that the
            // method switches below translate.
            prj->cibuf[18] = 5;
            c->Attribs[9] = 0x37;

            // With translation off, the tile colours are not filled from the global colour: tile 0
            // reads 11, not 5.
            CharProject_SetColouringMethod(prj, 1, false);
            Assert.Equal(11, t->Colours[0]);
            // Going back to method 0 and then to method 1 with translation spreads the global
            // colour 5 into the tile colours (tile 255 is checked), and the char attributes stay
            // as they were.
            CharProject_SetColouringMethod(prj, 0, true);
            CharProject_SetColouringMethod(prj, 1, true);
            Assert.Equal(5, t->Colours[255]);
            Assert.Equal(0x37, c->Attribs[9]);
            // Moving to method 2 through method 0 writes the global colour 5 into the low nibble
            // of each char attribute and keeps the high nibble, so 0x37 becomes 0x35.
            CharProject_SetColouringMethod(prj, 0, true);
            CharProject_SetColouringMethod(prj, 2, true);
            Assert.Equal(0x35, c->Attribs[9]);

            // Method 1 is entered without translation so that the tile colours set next are the
            // ones translated. Tiles are 2 by 2 here, so tile 1's cells start at Data[4].
            CharProject_SetColouringMethod(prj, 1, false);
            t->Data[0] = 1; t->Data[1] = 2; t->Colours[0] = 3;
            t->Data[4] = 2; t->Data[5] = 4; t->Colours[1] = 6;
            // From method 1 to method 2, each character takes the colour of a tile that uses it.
            // Chars 0 and 1 get tile 0's 3 and char 4 gets tile 1's 6. Char 2 is in both tiles and
            // gets 3, from tile 0. Char 9 keeps 0x35.
            CharProject_SetColouringMethod(prj, 2, true);
            Assert.Equal(new byte[] { 3, 3, 6, 3, 0x35 }, new[] { c->Attribs[1], c->Attribs[2], c->Attribs[4], c->Attribs[0], c->Attribs[9] });

            // On the way back to method 1, each tile takes the low nibble of the attribute of its
            // first cell's character. Tile 0 starts with char 1, so 0x27 gives 7; tile 1 starts
            // with char 2 and gets 3.
            c->Attribs[1] = 0x27;
            CharProject_SetColouringMethod(prj, 1, true);
            Assert.Equal(new byte[] { 7, 3, 3 }, new[] { t->Colours[0], t->Colours[1], t->Colours[2] });
            CharProject_Delete(prj);
        }

        [Fact]
        public void EnableTileSystemMergesIdenticalBlocksAndDisableGivesTheCharMapBack()
        {
            C64_CharProject* prj = CharProject_New();
            // A 6 by 2 char map made of three 2 by 2 blocks: the first two blocks are both 1 2 / 3
            // 4, and the third is 7 8 / 9 9.
            ushort[] chars = { 1, 2, 1, 2, 7, 8, 3, 4, 3, 4, 9, 9 };
            // Disabling first leaves a single tile, so the map filled below holds character
            // numbers.
            CharProject_DisableTileSystem(prj);
            Assert.Equal(1u, prj->TileArray->Quantity);
            TileMap_SetSize(prj->Map, 6, 2);
            for (int i = 0; i < 12; i++) prj->Map->Data[i] = chars[i];

            // Enabling with 2 by 2 tiles merges the two equal blocks into tile 0, so the 6 by 2
            // map becomes a 3 by 1 map of tiles 0, 0, 1.
            CharProject_EnableTileSystem(prj, 2, 2);
            Assert.Equal(1, prj->TileMode);
            Assert.Equal(2u, prj->TileArray->Quantity);
            Assert.Equal(new ushort[] { 0, 0, 1 }, new[] { prj->Map->Data[0], prj->Map->Data[1], prj->Map->Data[2] });
            Assert.Equal(new uint[] { 3, 1 }, new[] { prj->Map->Width, prj->Map->Height });

            // Disabling expands the tiles back into the same 6 by 2 char map, cell for cell.
            CharProject_DisableTileSystem(prj);
            Assert.Equal(0, prj->TileMode);
            Assert.Equal(new uint[] { 6, 2 }, new[] { prj->Map->Width, prj->Map->Height });
            Assert.Equal(chars, Enumerable.Range(0, 12).Select(i => prj->Map->Data[i]));

            // With 4 by 3 tiles the 6 by 2 map splits into two blocks, and the second covers only
            // columns 4 and 5. Tile 1 starts at Data[12], since each tile has 12 cells, and reads
            // 7 8 0 0 / 9 9 0 0 / 0 0 0 0, with 0 in the cells the map does not reach.
            CharProject_EnableTileSystem(prj, 4, 3);
            Assert.Equal(new ushort[] { 7, 8, 0, 0, 9, 9, 0, 0, 0, 0, 0, 0 }, Enumerable.Range(12, 12).Select(i => prj->TileArray->Data[i]));

            // With per-tile colouring, disabling the tile system switches to per-char colouring
            // (mode 2). Chars 7 and 9 come from tile 1 and get its 6; char 1 comes from tile 0 and
            // gets 11.
            CharProject_SetColouringMethod(prj, 1, false);
            prj->TileArray->Colours[1] = 6;
            CharProject_DisableTileSystem(prj);
            Assert.Equal(2, prj->CharacterColorMode);
            Assert.Equal(new byte[] { 11, 6, 6 }, new[] { prj->CharArray->Attribs[1], prj->CharArray->Attribs[7], prj->CharArray->Attribs[9] });
            CharProject_Delete(prj);
        }

        [Fact]
        public void TileSizeDialogEnablesTilesOnOkAndCancelLeavesThemOff()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormProject palette = App.Field<FormProject>(form, "formProject");
                // With tiles off and ResetStates set, the main form's timer tick rearranges the
                // windows and leaves 4 of them visible.
                CharProject_DisableTileSystem(prj);
                prj->ResetStates = 1;
                App.Click(form, "timer1_Tick");
                Assert.Equal(4, form.MdiChildren.Count(f => f.Visible));

                // Cancel leaves tiles off and puts the radio buttons back to Off.
                EnableTiles(palette, DialogResult.Cancel);
                Assert.Equal(0, prj->TileMode);
                Assert.True(App.Field<RadioButton>(palette, "rdo_TileSystemOff").Checked);

                // OK enables 3 by 1 tiles from the dialog's values, and the next timer tick shows
                // the two tile windows again.
                EnableTiles(palette, DialogResult.OK);
                App.Click(form, "timer1_Tick");
                Assert.Equal(1, prj->TileMode);
                Assert.Equal(new uint[] { 3, 1 }, new[] { prj->TileArray->Width, prj->TileArray->Height });
                Assert.Equal(6, form.MdiChildren.Count(f => f.Visible));
            }
        }

        /// <summary>Clicks Tile system Enabled and answers the tile size dialog from a timer (3 x 1 on OK).</summary>
        static void EnableTiles(FormProject palette, DialogResult answer)
        {
            // A WinForms timer ticks through the modal dialog's message loop, so it can fill in
            // and close the dialog that the radio click opens while the click handler is still
            // waiting on it.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the open forms first, so closing a dialog does not change the
                // collection while the loop runs over it.
                foreach (FormTileSizeDialog d in Application.OpenForms.OfType<FormTileSizeDialog>().ToList())
                {
                    App.Field<NumericUpDown>(d, "upd_Width").Value = 3;
                    App.Field<NumericUpDown>(d, "upd_Height").Value = 1;
                    // The timer is stopped before the result is set, so no later tick can answer
                    // another dialog.
                    timer.Stop();
                    d.DialogResult = answer;
                }
            };
            timer.Start();
            App.Click(palette, "rdo_TileSystemOn_MouseClick", Cell(0, 0));
            // The timer is disposed only after the click returns, and by then the dialog is
            // closed.
            timer.Dispose();
        }
    }
}
