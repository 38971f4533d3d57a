// Members that later issues fill; each issue moves its members out of this file.
using System;
using System.Windows.Forms;

namespace CharPad
{
    public partial class Form1
    {
        // issue 4
        private void mnu_SeuckExport_Click(object sender, EventArgs e) { }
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
