/*
 * Asks for a tile's width and height in characters using two spin boxes limited to 1..8 and
 * starting at 2. The caller reads them through TileWidth and TileHeight after OK.
 */
using System;
using System.Windows.Forms;

namespace CharPad
{
    /// <summary>
    /// Tile system > Enabled: asks the tile size, 1 to 8 characters each way.
    /// </summary>
    public partial class FormTileSizeDialog : Form
    {
        public FormTileSizeDialog()
        {
            InitializeComponent();
        }

        public int TileWidth
        {
            // NumericUpDown holds a decimal, and its Minimum and Maximum keep the cast result
            // between 1 and 8.
            get { return (int)upd_Width.Value; }
        }

        public int TileHeight
        {
            get { return (int)upd_Height.Value; }
        }

        private void InitializeComponent()
        {
            this.lbl_Width = new System.Windows.Forms.Label();
            this.lbl_Height = new System.Windows.Forms.Label();
            this.upd_Width = new System.Windows.Forms.NumericUpDown();
            this.upd_Height = new System.Windows.Forms.NumericUpDown();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.upd_Width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upd_Height)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Width
            // 
            this.lbl_Width.Location = new System.Drawing.Point(12, 18);
            this.lbl_Width.Name = "lbl_Width";
            this.lbl_Width.Size = new System.Drawing.Size(100, 16);
            this.lbl_Width.Text = "Tile width (chars):";
            // 
            // lbl_Height
            // 
            this.lbl_Height.Location = new System.Drawing.Point(12, 46);
            this.lbl_Height.Name = "lbl_Height";
            this.lbl_Height.Size = new System.Drawing.Size(100, 16);
            this.lbl_Height.Text = "Tile height (chars):";
            // 
            // upd_Width
            // 
            this.upd_Width.Location = new System.Drawing.Point(120, 16);
            this.upd_Width.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.upd_Width.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.upd_Width.Name = "upd_Width";
            this.upd_Width.Size = new System.Drawing.Size(48, 20);
            this.upd_Width.TabIndex = 0;
            this.upd_Width.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // upd_Height
            // 
            this.upd_Height.Location = new System.Drawing.Point(120, 44);
            this.upd_Height.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.upd_Height.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.upd_Height.Name = "upd_Height";
            this.upd_Height.Size = new System.Drawing.Size(48, 20);
            this.upd_Height.TabIndex = 1;
            this.upd_Height.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // btn_Ok
            // 
            this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_Ok.Location = new System.Drawing.Point(12, 80);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 2;
            this.btn_Ok.Text = "OK";
            this.btn_Ok.UseVisualStyleBackColor = true;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(96, 80);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // FormTileSizeDialog
            // 
            this.AcceptButton = this.btn_Ok;
            this.CancelButton = this.btn_Cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(184, 116);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.upd_Height);
            this.Controls.Add(this.upd_Width);
            this.Controls.Add(this.lbl_Height);
            this.Controls.Add(this.lbl_Width);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTileSizeDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tile Size";
            ((System.ComponentModel.ISupportInitialize)(this.upd_Width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upd_Height)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbl_Width;
        private System.Windows.Forms.Label lbl_Height;
        private System.Windows.Forms.NumericUpDown upd_Width;
        private System.Windows.Forms.NumericUpDown upd_Height;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
