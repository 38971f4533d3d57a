/*
 * Offers checkboxes for the compression steps and exposes each one as a read-only property for the
 * caller to read after the dialog closes. The constructor disables the three tile options when
 * tileMode is false. Those properties then return false whatever the box shows.
 */
using System;
using System.Windows.Forms;

namespace CharPad
{
    /// <summary>
    /// Tools > Compress Data: the compression steps to run; the tile steps only in tile mode.
    /// </summary>
    public partial class FormCompressDialog : Form
    {
        public FormCompressDialog(bool tileMode)
        {
            InitializeComponent();

            // Disabling keeps the default tick on "Remove duplicate tiles" visible, so the
            // properties below have to filter it out.
            chk_RemoveDupeTiles.Enabled = tileMode;
            chk_RemoveUnusedTiles.Enabled = tileMode;
            chk_SortByMaterialAsc.Enabled = tileMode;
        }

        public bool RemoveDupeChars { get { return chk_RemoveDupeChars.Checked; } }
        /// <summary>
        /// Enabled is tested first, so this box, which starts ticked, reads as false outside tile
        /// mode.
        /// </summary>
        public bool RemoveDupeTiles { get { return chk_RemoveDupeTiles.Enabled && chk_RemoveDupeTiles.Checked; } }
        public bool RemoveUnusedTiles { get { return chk_RemoveUnusedTiles.Enabled && chk_RemoveUnusedTiles.Checked; } }
        public bool RemoveUnusedChars { get { return chk_RemoveUnusedChars.Checked; } }
        public bool SortByMaterialAsc { get { return chk_SortByMaterialAsc.Enabled && chk_SortByMaterialAsc.Checked; } }

        private void InitializeComponent()
        {
            this.chk_RemoveDupeChars = new System.Windows.Forms.CheckBox();
            this.chk_RemoveDupeTiles = new System.Windows.Forms.CheckBox();
            this.chk_RemoveUnusedTiles = new System.Windows.Forms.CheckBox();
            this.chk_RemoveUnusedChars = new System.Windows.Forms.CheckBox();
            this.chk_SortByMaterialAsc = new System.Windows.Forms.CheckBox();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chk_RemoveDupeChars
            // 
            this.chk_RemoveDupeChars.Checked = true;
            this.chk_RemoveDupeChars.Location = new System.Drawing.Point(12, 12);
            this.chk_RemoveDupeChars.Name = "chk_RemoveDupeChars";
            this.chk_RemoveDupeChars.Size = new System.Drawing.Size(236, 20);
            this.chk_RemoveDupeChars.TabIndex = 0;
            this.chk_RemoveDupeChars.Text = "Remove duplicate characters";
            // 
            // chk_RemoveDupeTiles
            // 
            this.chk_RemoveDupeTiles.Checked = true;
            this.chk_RemoveDupeTiles.Location = new System.Drawing.Point(12, 36);
            this.chk_RemoveDupeTiles.Name = "chk_RemoveDupeTiles";
            this.chk_RemoveDupeTiles.Size = new System.Drawing.Size(236, 20);
            this.chk_RemoveDupeTiles.TabIndex = 1;
            this.chk_RemoveDupeTiles.Text = "Remove duplicate tiles";
            // 
            // chk_RemoveUnusedTiles
            // 
            this.chk_RemoveUnusedTiles.Location = new System.Drawing.Point(12, 60);
            this.chk_RemoveUnusedTiles.Name = "chk_RemoveUnusedTiles";
            this.chk_RemoveUnusedTiles.Size = new System.Drawing.Size(236, 20);
            this.chk_RemoveUnusedTiles.TabIndex = 2;
            this.chk_RemoveUnusedTiles.Text = "Remove unused tiles";
            // 
            // chk_RemoveUnusedChars
            // 
            this.chk_RemoveUnusedChars.Location = new System.Drawing.Point(12, 84);
            this.chk_RemoveUnusedChars.Name = "chk_RemoveUnusedChars";
            this.chk_RemoveUnusedChars.Size = new System.Drawing.Size(236, 20);
            this.chk_RemoveUnusedChars.TabIndex = 3;
            this.chk_RemoveUnusedChars.Text = "Remove unused characters";
            // 
            // chk_SortByMaterialAsc
            // 
            this.chk_SortByMaterialAsc.Location = new System.Drawing.Point(12, 108);
            this.chk_SortByMaterialAsc.Name = "chk_SortByMaterialAsc";
            this.chk_SortByMaterialAsc.Size = new System.Drawing.Size(236, 20);
            this.chk_SortByMaterialAsc.TabIndex = 4;
            this.chk_SortByMaterialAsc.Text = "Sort tiles by material (ascending)";
            // 
            // btn_Ok
            // 
            this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Ok.Location = new System.Drawing.Point(92, 140);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 5;
            this.btn_Ok.Text = "OK";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(173, 140);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 6;
            this.btn_Cancel.Text = "Cancel";
            // 
            // FormCompressDialog
            // 
            this.AcceptButton = this.btn_Ok;
            this.CancelButton = this.btn_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 175);
            this.Controls.Add(this.chk_RemoveDupeChars);
            this.Controls.Add(this.chk_RemoveDupeTiles);
            this.Controls.Add(this.chk_RemoveUnusedTiles);
            this.Controls.Add(this.chk_RemoveUnusedChars);
            this.Controls.Add(this.chk_SortByMaterialAsc);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCompressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Compress Data";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chk_RemoveDupeChars;
        private System.Windows.Forms.CheckBox chk_RemoveDupeTiles;
        private System.Windows.Forms.CheckBox chk_RemoveUnusedTiles;
        private System.Windows.Forms.CheckBox chk_RemoveUnusedChars;
        private System.Windows.Forms.CheckBox chk_SortByMaterialAsc;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
