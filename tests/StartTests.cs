/*
 * Checks the main form's start-up state and its project-wide commands: new project, undo and redo,
 * and the undo history after a snapshot import. Each test starts the form through App and reaches
 * its native project through a pointer. It then edits memory or invokes private handlers and
 * checks the result. Character-editor presses go through Press, which sends a mouse down and a
 * mouse up at one pixel column, like a full click.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static CharPad.Module1;

namespace CharPad.Tests
{
    public unsafe class StartTests
    {
        [Fact]
        public void ProgramStartsWithSixWindowsAndANewProject()
        {
            using (Form1 form = App.Start())
            {
                Assert.Equal(6, form.MdiChildren.Count(f => f.Visible));
                Assert.Equal(new System.Drawing.Point(10, 10), App.Field<Form>(form, "formProject").Location);
                C64_CharProject* prj = App.Project(form);
                Assert.Equal(256u, prj->CharArray->Quantity);
                Assert.Equal(256u, prj->TileArray->Quantity);
                Assert.Equal(2u, prj->TileArray->Width);
                Assert.Equal(2u, prj->TileArray->Height);
                Assert.Equal(40u, prj->Map->Width);
                Assert.Equal(25u, prj->Map->Height);
                // cibuf[15] to cibuf[18] start as 9, 0, 1 and 11; the palette tests undo back to
                // these 9 and 11 values.
                Assert.Equal(new byte[] { 9, 0, 1, 11 }, new[] { prj->cibuf[15], prj->cibuf[16], prj->cibuf[17], prj->cibuf[18] });
            }
        }

        [Fact]
        public void NewProjectReplacesAnEditedProject()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                prj->CharArray->Data[0] = 0xFF;
                CharArray_SetCharacterQuantity(prj->CharArray, 10);
                prj->TileMode = 0;

                App.Click(form, "mnu_NewProject_Click");

                // The pointer is read again after the menu; the test does not rely on the old one
                // staying valid.
                prj = App.Project(form);
                Assert.Equal(256u, prj->CharArray->Quantity);
                Assert.Equal(0, prj->CharArray->Data[0]);
                Assert.Equal(1, prj->TileMode);
                Assert.Equal(6, form.MdiChildren.Count(f => f.Visible));
            }
        }

        [Fact]
        public void UndoAndRedoStepThroughARecordedEdit()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                prj->CharArray->Data[8] = 0x81;
                prj->Map->Data[3] = 7;
                // DataChanged records the two direct edits as one step, so a single undo reverts
                // both and no step remains.
                CharProject_DataChanged(prj);

                App.Click(form, "mnu_Undo_Click");
                Assert.Equal(0, prj->CharArray->Data[8]);
                Assert.Equal(0, prj->Map->Data[3]);
                // UndoAvailable with false reports whether undo can step back, and with true
                // whether redo can step forward, as the two checks in this test show.
                Assert.False(CharProject_UndoAvailable(prj, false));

                App.Click(form, "mnu_Redo_Click");
                Assert.Equal(0x81, prj->CharArray->Data[8]);
                Assert.Equal(7, prj->Map->Data[3]);
                Assert.False(CharProject_UndoAvailable(prj, true));
            }
        }

        /// <summary>
        /// Presses and releases in pixel column x (0 to 7) of row 0. x * width / 8 is the left edge
        /// of that column, so in a 64-pixel box column 7 is at 56.
        /// </summary>
        static void Press(FormCharEdit edit, MouseButtons button, int x)
        {
            MouseEventArgs e = new MouseEventArgs(button, 1, x * App.Field<PictureBox>(edit, "pbx_Edit").Width / 8, 0, 0);
            App.Click(edit, "pbx_Edit_MouseDown", e);
            App.Click(edit, "pbx_Edit_MouseUp", e);
        }

        [Fact]
        public void UndoStepsBackOneEditPastIdleClicksAndPaletteSwitches()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormCharEdit edit = App.Field<FormCharEdit>(form, "formCharEdit");
                // Turning multicolour off is recorded as a step, so it is the third step undone
                // below.
                App.Click(App.Field<FormProject>(form, "formProject"), "rdo_MulticolourOff_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Press(edit, MouseButtons.Left, 0);
                Press(edit, MouseButtons.Left, 7);
                // The right button at column 3 clears a bit that is already clear, so the byte
                // stays 0x81 and no step is recorded: the first undo goes straight to 0x80.
                Press(edit, MouseButtons.Right, 3);
                Assert.Equal(0x81, prj->CharArray->Data[0]);

                App.Click(form, "mnu_Undo_Click");
                Assert.Equal(0x80, prj->CharArray->Data[0]);
                App.Click(form, "mnu_Undo_Click");
                Assert.Equal(0, prj->CharArray->Data[0]);
                Assert.Equal(0, prj->MulticolourMode);
                App.Click(form, "mnu_Undo_Click");
                Assert.Equal(1, prj->MulticolourMode);
                Assert.False(CharProject_UndoAvailable(prj, false));
            }
        }

        [Fact]
        public void TheRippedProjectIsTheBaseOfTheHistoryOnceTheRipperCloses()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                // A full 40 by 25 selection and a cleared cset_compressed let the test see the
                // import shrink the selection to the new map and set the flag again.
                prj->Map->SelW = 40;
                prj->Map->SelH = 25;
                prj->cset_compressed = 0;
                // The import dialog gets map width 4 and is closed; any other modal form is
                // answered Yes.
                App.ClickAnswering(form, "mnu_ImportViceSnapshot_Click", f =>
                {
                    if (f is FormImportVice dlg)
                    {
                        App.Field<NumericUpDown>(dlg, "upd_MapWidth").Value = 4;
                        dlg.Close();
                    }
                    else
                        f.DialogResult = DialogResult.Yes;
                });
                Assert.Equal(4u, prj->Map->Width);
                Assert.Equal(4u, prj->Map->SelW);
                Assert.Equal(1, prj->cset_compressed);

                // One press and one undo return to the ripped project, not to the project from
                // before the import, and no older step remains.
                Press(App.Field<FormCharEdit>(form, "formCharEdit"), MouseButtons.Left, 0);
                App.Click(form, "mnu_Undo_Click");
                Assert.Equal(0, prj->CharArray->Data[0]);
                Assert.Equal(4u, prj->Map->Width);
                Assert.False(CharProject_UndoAvailable(prj, false));
            }
        }
    }
}
