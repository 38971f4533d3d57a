using System.Windows.Forms;
using Xunit;
using static CharPad.Module1;

namespace CharPad.Tests
{
    public unsafe class CharsTests
    {
        static MouseEventArgs Mouse(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

        // Mono keeps the keyboard state in its X11 driver; this presses or releases Shift there.
        static void Shift(bool down)
        {
            object kb = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            App.Field<byte[]>(kb, "key_state_table")[(int)Keys.ShiftKey] = (byte)(down ? 0x80 : 0);
        }

        // Presses the left button on pixel (x, y) of the Char Editor, optionally drags on, releases.
        static void Stroke(Form1 form, params int[] xy)
        {
            FormCharEdit edit = App.Field<FormCharEdit>(form, "formCharEdit");
            App.Click(edit, "pbx_Edit_MouseDown", Mouse(xy[0] * 16 + 8, xy[1] * 16 + 8));
            for (int i = 2; i < xy.Length; i += 2)
                App.Click(edit, "pbx_Edit_MouseMove", Mouse(xy[i] * 16 + 8, xy[i + 1] * 16 + 8));
            App.Click(edit, "pbx_Edit_MouseUp", Mouse(0, 0));
        }

        static byte[] Bytes(byte* p, int n)
        {
            byte[] b = new byte[n];
            for (int i = 0; i < n; i++)
                b[i] = p[i];
            return b;
        }

        [Fact]
        public void ClickSelectsTheCharUnderThePointerAndShiftExtends()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                App.Field<Timer>(form, "timer1").Stop();
                FormCharset chars = App.Field<FormCharset>(form, "formChars");
                int cell = App.Field<int>(chars, "zoom") * 8;
                int cols = App.Field<PictureBox>(chars, "pbx_Chars").Width / cell;
                prj->RedrawAll = prj->ReRenderChars = 0;

                App.Click(chars, "pbx_Chars_MouseDown", Mouse(2 * cell + 1, cell + 1));
                Assert.Equal((uint)(cols + 2), prj->CharArray->Selected);
                Assert.Equal((uint)(cols + 2), prj->CharArray->SelEnd);
                Assert.Equal(1, prj->RedrawAll);
                Assert.Equal(1, prj->ReRenderChars);

                Shift(true);
                try { App.Click(chars, "pbx_Chars_MouseDown", Mouse(1, 1)); }
                finally { Shift(false); }
                Assert.Equal((uint)(cols + 2), prj->CharArray->Selected);
                Assert.Equal(0u, prj->CharArray->SelEnd);

                App.Click(chars, "pbx_Chars_MouseMove", Mouse(cell + 1, 1));
                Assert.Equal("Char : 1", App.Field<ToolStripStatusLabel>(chars, "toolStripStatusLabel1").Text);

                // Past the last character and past the whole columns nothing is selected.
                CharArray_SetCharacterQuantity(prj->CharArray, cols + 1);
                CharProject_InitRuntime(prj);
                App.Click(chars, "pbx_Chars_MouseDown", Mouse(2 * cell + 1, cell + 1));
                App.Click(chars, "pbx_Chars_MouseDown", Mouse(cols * cell + 1, 1));
                Assert.Equal(0u, prj->CharArray->SelEnd);
            }
        }

        [Fact]
        public void EnterAppliesAQuantityFrom1To8192Only()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormCharset chars = App.Field<FormCharset>(form, "formChars");
                ToolStripTextBox box = App.Field<ToolStripTextBox>(chars, "tstbx_Quantity");
                prj->CharArray->Selected = prj->CharArray->SelEnd = 200;
                foreach (var (text, key, expected) in new[] { ("100", 'x', 256u), ("0", '\r', 256u), ("8193", '\r', 256u), ("ab", '\r', 256u), ("8192", '\r', 8192u), ("100", '\r', 100u) })
                {
                    box.Text = text;
                    App.Click(chars, "tstbx_Quantity_KeyPress", new KeyPressEventArgs(key));
                    Assert.Equal(expected, prj->CharArray->Quantity);
                }
                Assert.Equal(99u, prj->CharArray->Selected);
                Assert.Equal("100", box.Text);
            }
        }

        [Fact]
        public void PenPaintsAHiresBitOrAMultiColourPair()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                byte* data = prj->CharArray->Data;
                prj->cibuf[18] = 3;
                Stroke(form, 2, 1);
                Assert.Equal(0x20, data[1]);
                prj->pen = 0;
                Stroke(form, 2, 1);
                Assert.Equal(0, data[1]);

                prj->cibuf[18] = 11;
                foreach (var (pen, bits) in new[] { (1, 0x10), (2, 0x20), (3, 0x30), (0, 0) })
                {
                    prj->pen = (byte)pen;
                    Stroke(form, 3, 0);
                    Assert.Equal(bits, data[0]);
                }
            }
        }

        [Fact]
        public void PenSize2StopsAtTheCharacterEdge()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                byte* data = prj->CharArray->Data;
                App.Click(App.Field<FormCharEdit>(form, "formCharEdit"), "btn_Pen2_Click");
                prj->MulticolourMode = 0;
                Stroke(form, 0, 0);
                Stroke(form, 7, 7);
                Assert.Equal(new byte[] { 0xC0, 0xC0, 0, 0, 0, 0, 0, 0x01, 0 }, Bytes(data, 9));
                prj->MulticolourMode = 1;
                Stroke(form, 7, 6);
                Assert.Equal(new byte[] { 0x03, 0x03, 0 }, Bytes(data + 6, 3));
            }
        }

        [Fact]
        public void FloodFillStopsAtOtherColours()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                byte* data = prj->CharArray->Data;
                prj->MulticolourMode = 0;
                for (int y = 0; y < 8; y++)
                    data[y] = 0x10;
                data[8] = 0;
                App.Click(App.Field<FormCharEdit>(form, "formCharEdit"), "btn_Flood_Click");
                Stroke(form, 0, 3);
                for (int y = 0; y < 8; y++)
                    Assert.Equal(0xF0, data[y]);
                Assert.Equal(0, data[8]);
            }
        }

        [Fact]
        public void UndoTakesBackAWholeStroke()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                byte* data = prj->CharArray->Data;
                Stroke(form, 0, 0, 2, 0, 2, 1);
                Assert.Equal(0xF0, data[0]);
                Assert.Equal(0x30, data[1]);
                App.Click(form, "mnu_Undo_Click");
                prj = App.Project(form);
                Assert.Equal(0, prj->CharArray->Data[0]);
                Assert.Equal(0, prj->CharArray->Data[1]);
                Assert.False(CharProject_UndoAvailable(prj, false));
            }
        }
    }
}
