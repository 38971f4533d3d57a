// Members that later issues fill; each issue moves its members out of this file.
using System;
using System.Windows.Forms;

namespace CharPad
{
    public partial class Form1
    {
        // issue 4
        private void mnu_SeuckExport_Click(object sender, EventArgs e) { }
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
