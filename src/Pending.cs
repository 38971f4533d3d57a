// Members that later issues fill; each issue moves its members out of this file.
using System;
using System.Windows.Forms;

namespace CharPad
{
    public partial class Form1
    {
        // issue 5
        private void mnu_BitmapExportChars_Click(object sender, EventArgs e) { }
        private void mnu_BitmapExportTiles_Click(object sender, EventArgs e) { }
        private void mnu_BitmapExportMap_Click(object sender, EventArgs e) { }
        // issue 4
        private void mnu_SeuckExport_Click(object sender, EventArgs e) { }
    }

    // issue 5
    public unsafe class FormImportBitmap : Form { public C64_CharProject* prj; }
    // issue 6
    public class FormTileSizeDialog : Form { public int TileWidth, TileHeight; }

    public partial class FormProject
    {
        private void pbx_PaletteColours_MouseDown(object sender, MouseEventArgs e) { }
        private void pbx_PaletteColours_MouseMove(object sender, MouseEventArgs e) { }
        private void pbx_PaletteMaterials_MouseDown(object sender, MouseEventArgs e) { }
    }

    // issue 7
    public partial class FormCharEdit
    {
        private void pbx_Edit_MouseDown(object sender, MouseEventArgs e) { }
        private void pbx_Edit_MouseMove(object sender, MouseEventArgs e) { }
    }
    public partial class FormCharset
    {
        private void pbx_Chars_MouseDown(object sender, MouseEventArgs e) { }
        private void pbx_Chars_MouseMove(object sender, MouseEventArgs e) { }
        private void tstbx_Quantity_KeyPress(object sender, KeyPressEventArgs e) { }
    }

    // issue 8
    public partial class FormTiles
    {
        private void pbx_Tiles_MouseDown(object sender, MouseEventArgs e) { }
        private void pbx_Tiles_MouseMove(object sender, MouseEventArgs e) { }
    }
    public partial class FormTileEdit
    {
        private void pbx_Edit_MouseDown(object sender, MouseEventArgs e) { }
        private void pbx_Edit_MouseMove(object sender, MouseEventArgs e) { }
    }

    // issue 9
    public partial class FormMap
    {
        private void pbx_Map_MouseDown(object sender, MouseEventArgs e) { }
        private void pbx_Map_MouseMove(object sender, MouseEventArgs e) { }
        private void tstbx_Width_KeyPress(object sender, KeyPressEventArgs e) { }
        private void tstbx_Height_KeyPress(object sender, KeyPressEventArgs e) { }
    }

    // issue 4
    public partial class FormImportVice
    {
        private void ResetControls() { }
        private void UpdateLabels() { }
        private void RipCharData(int addr) { }
        private void RipAttribData(int addr) { }
        private void RipTileData(int addr, int order) { }
        private void RipMapData(int addr, int order, byte xor, int ror) { }
        private void mnu_OpenViceSnapshot_Click(object sender, EventArgs e) { }
        private void upd_MapWidth_ValueChanged(object sender, EventArgs e) { }
        private void upd_MapHeight_ValueChanged(object sender, EventArgs e) { }
    }
}
