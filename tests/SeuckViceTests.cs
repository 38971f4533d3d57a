/*
 * Checks the loaders and savers for two outside file formats against bytes the tests build
 * themselves, and checks the snapshot import dialog's ripper. Known(i) fills files and memory with
 * a pattern that ties each project byte back to its source offset, so a check such as Data[2047]
 * == Known(2047) shows where a region was read from. Loads and saves run through the exported
 * stream functions on a started form's project. The ripper test writes RAM through the dialog's
 * private pointer and then sets its controls; each result is checked straight after the change.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static CharPad.Module1;

namespace CharPad.Tests
{
    public unsafe class SeuckViceTests
    {
        /// <summary>
        /// Example: Known(2) is 14, and Known(256) is 1, since 256 * 7 + 1 = 1793 and 1793 mod 256
        /// = 1.
        /// </summary>
        static byte Known(int i) => (byte)(i * 7 + (i >> 8));

        [Fact]
        public void SeuckFileRoundTripsAndOtherShapesAreRefused()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                // A fresh project cannot be saved in this format, so the call returns false.
                Assert.False(CharProject_SaveSeuckToStream(prj, new MemoryStream()));

                // The layout follows from the sizes asserted below: 2 leading bytes, then 254
                // chars * 8 = 2032 bytes ending at 2034, then 128 tiles * 25 cells = 3200 bytes
                // ending at 5234, then 128 bytes ending at 5362, then an 8 by 512 map of 4096
                // bytes ending at 9458.
                byte[] file = new byte[9458];
                for (int i = 0; i < file.Length; i++)
                    file[i] = i < 5234 ? Known(i) : i < 5362 ? (byte)(i & 15) : (byte)(i & 127);
                Assert.Equal(1, CharProject_LoadSeuckFromStream(prj, new MemoryStream(file)));
                Assert.Equal(new uint[] { 254, 128, 5, 5, 8, 512 }, new[] { prj->CharArray->Quantity, prj->TileArray->Quantity,
                    prj->TileArray->Width, prj->TileArray->Height, prj->Map->Width, prj->Map->Height });
                Assert.Equal(1, prj->TileMode);
                Assert.Equal(1, prj->CharacterColorMode);
                // Tile cell 26 equals file byte 2034 + 26, which places the tile data right after
                // the characters.
                Assert.Equal(file[2034 + 26], prj->TileArray->Data[26]);

                MemoryStream saved = new MemoryStream();
                Assert.True(CharProject_SaveSeuckToStream(prj, saved));
                // The saved file matches the input except for its first two bytes, which the save
                // writes as zero.
                file[0] = file[1] = 0;
                Assert.Equal(file, saved.ToArray());

                // A file one byte short is refused and the loaded project stays as it was: char
                // byte 98 still equals file byte 100, because character data starts at offset 2.
                Assert.Equal(0, CharProject_LoadSeuckFromStream(prj, new MemoryStream(new byte[9457])));
                Assert.Equal(254u, prj->CharArray->Quantity);
                Assert.Equal(file[100], prj->CharArray->Data[98]);
            }
        }

        /// <summary>
        /// Builds a minimal snapshot: a magic string, version bytes and a 16-byte machine name,
        /// then modules. Each module has a 16-byte name, 2 version bytes and a 4-byte little-endian
        /// length that includes this 22-byte header. MAINCPU has an 8-byte zero body; C64MEM, when
        /// requested, holds 4 bytes and then 64 KB of RAM filled with Known.
        /// </summary>
        static byte[] Snapshot(bool withMem)
        {
            MemoryStream s = new MemoryStream();
            BinaryWriter w = new BinaryWriter(s);
            w.Write(Encoding.ASCII.GetBytes("VICE Snapshot File\x1a"));
            w.Write(new byte[] { 2, 0 });
            w.Write(Encoding.ASCII.GetBytes("C64".PadRight(16, '\0')));
            w.Write(Encoding.ASCII.GetBytes("MAINCPU".PadRight(16, '\0')));
            w.Write(new byte[] { 1, 1 });
            w.Write(22 + 8);
            w.Write(new byte[8]);
            if (withMem)
            {
                w.Write(Encoding.ASCII.GetBytes("C64MEM".PadRight(16, '\0')));
                w.Write(new byte[] { 0, 0 });
                // The length 22 + 4 + 65536 covers the module header, the 4 bytes before RAM and
                // the RAM itself.
                w.Write(22 + 4 + 65536);
                w.Write(new byte[] { 0x37, 0x2F, 1, 1 });
                for (int i = 0; i < 65536; i++)
                    w.Write(Known(i));
            }
            return s.ToArray();
        }

        [Fact]
        public void ViceSnapshotOpensAsAProjectRippedAtTheResetPositions()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                // Without a memory module the load fails and returns 0.
                Assert.Equal(0, CharProject_LoadViceSnapshotFromStream(prj, new MemoryStream(Snapshot(false))));
                Assert.Equal(1, CharProject_LoadViceSnapshotFromStream(prj, new MemoryStream(Snapshot(true))));

                // Each region is read from RAM address 0: char byte 2047, tile cell 1023 and map
                // cell 999 each equal Known of the same index, and the map is 40 by 25.
                Assert.Equal(256u, prj->CharArray->Quantity);
                Assert.Equal(Known(2047), prj->CharArray->Data[2047]);
                Assert.Equal(Known(1023), prj->TileArray->Data[1023]);
                Assert.Equal(40u * 25u, prj->Map->Width * prj->Map->Height);
                Assert.Equal(Known(999), prj->Map->Data[999]);
            }
        }

        /// <summary>
        /// Reads the dialog's private RAM pointer through a small emitted method, as App.Project
        /// does for the form's project pointer.
        /// </summary>
        static byte* Ram(FormImportVice dlg)
        {
            DynamicMethod get = new DynamicMethod("ram", typeof(IntPtr), new[] { typeof(FormImportVice) }, typeof(FormImportVice), true);
            ILGenerator il = get.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, typeof(FormImportVice).GetField("ram", BindingFlags.Instance | BindingFlags.NonPublic));
            il.Emit(OpCodes.Ret);
            return (byte*)(IntPtr)get.Invoke(null, new object[] { dlg });
        }

        [Fact]
        public void RipperFollowsTheAddressStepTileOrderAndMapCipher()
        {
            using (Form1 form = App.Start())
            {
                C64_CharProject* prj = App.Project(form);
                FormImportVice dlg = App.Field<FormImportVice>(form, "formImportVice");
                byte* ram = Ram(dlg);
                for (int i = 0; i < 65536; i++)
                    ram[i] = Known(i);

                // Char position 3 reads from 0x1800, so each step of this scroll bar moves 0x800
                // bytes: 3 * 0x800 = 0x1800.
                App.Field<HScrollBar>(dlg, "scb_Chars").Value = 3;
                Assert.Equal(Known(0x1800 + 9), prj->CharArray->Data[9]);

                // In this order a tile is stored column by column while the project keeps it row
                // by row. Tile 1, at RAM 4 to 7, becomes top-left 4, top-right 6, bottom-left 5,
                // bottom-right 7.
                App.Field<ComboBox>(dlg, "cbx_TileDataFormat").SelectedIndex = 4; // TBLR
                Assert.Equal(new ushort[] { Known(4), Known(6), Known(5), Known(7) },
                    new[] { prj->TileArray->Data[4], prj->TileArray->Data[5], prj->TileArray->Data[6], prj->TileArray->Data[7] });

                App.Field<NumericUpDown>(dlg, "upd_MapWidth").Value = 4;
                App.Field<NumericUpDown>(dlg, "upd_MapHeight").Value = 2;
                App.Field<NumericUpDown>(dlg, "upd_MapCipherXor").Value = 0x5A;
                App.Field<NumericUpDown>(dlg, "upd_MapCipherRor").Value = 3;
                // Map position 2 reads from 0x200, a step of 0x100 per position, as the label
                // checked below confirms.
                App.Field<HScrollBar>(dlg, "scb_Map").Value = 2;
                Assert.Equal(4u * 2u, prj->Map->Width * prj->Map->Height);
                Assert.Equal(2u, prj->Map->Height);
                // Each map byte is XORed with 0x5A and then rotated right by 3 within 8 bits. For
                // n = 0: Known(0x200) = 2, 2 ^ 0x5A = 0x58, and 0x58 rotated right by 3 is 0x0B.
                for (int n = 0; n < 8; n++)
                {
                    int v = Known(0x200 + n) ^ 0x5A;
                    Assert.Equal((ushort)(((v >> 3) | (v << 5)) & 255), prj->Map->Data[n]);
                }
                Assert.Equal("Map : $0200", App.Field<System.Windows.Forms.Label>(dlg, "lbl_Map").Text);
            }
        }
    }
}
