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
        // issue 10
        private void mnu_SelectAll_Click(object sender, EventArgs e) { }
        private void mnu_Clear_Click(object sender, EventArgs e) { }
        private void mnu_Cut_Click(object sender, EventArgs e) { }
        private void mnu_Copy_Click(object sender, EventArgs e) { }
        private void mnu_Paste_Click(object sender, EventArgs e) { }
        private void mnu_ScrollUp_Click(object sender, EventArgs e) { }
        private void mnu_ScrollDown_Click(object sender, EventArgs e) { }
        private void mnu_ScrollLeft_Click(object sender, EventArgs e) { }
        private void mnu_ScrollRight_Click(object sender, EventArgs e) { }
        private void mnu_FlipLR_Click(object sender, EventArgs e) { }
        private void mnu_FlipTB_Click(object sender, EventArgs e) { }
        private void mnu_ReflectLR_Click(object sender, EventArgs e) { }
        private void mnu_ReflectTB_Click(object sender, EventArgs e) { }
        private void mnu_Negative_Click(object sender, EventArgs e) { }
        private void mnu_ReverseOrder_Click(object sender, EventArgs e) { }
        private void mnu_PixelSwapChrMc1_Click(object sender, EventArgs e) { }
        private void mnu_PixelSwapChrMc2_Click(object sender, EventArgs e) { }
        private void mnu_PixelSwapChrTsp_Click(object sender, EventArgs e) { }
        private void mnu_PixelSwapMc1Mc2_Click(object sender, EventArgs e) { }
        private void mnu_PixelSwapMc1Tsp_Click(object sender, EventArgs e) { }
        private void mnu_PixelSwapMc2Tsp_Click(object sender, EventArgs e) { }
    }

    // issue 5
    public unsafe class FormImportBitmap : Form { public C64_CharProject* prj; }
    // issue 11
    public class FormCompressDialog : Form
    {
        public FormCompressDialog(bool tileMode) { }
        public bool RemoveDupeChars, RemoveDupeTiles, RemoveUnusedTiles, RemoveUnusedChars, SortByMaterialAsc;
    }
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
}
