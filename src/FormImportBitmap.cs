/*
 * Lets the user pick an image file, previews it with its size in pixels and in 8 x 8 cells, and on
 * OK turns it into a new character project. LoadImage keeps a private 32-bit copy in image and
 * disposes any earlier one. btn_Ok_Click passes that copy to BuildProject, stores the result in
 * prj and only then sets DialogResult to OK, so a failed build leaves the dialog open.
 * BuildProject maps every pixel to a palette index with Nearest, cuts the image into cells, merges
 * identical characters, and fills the new project's character set and map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static CharPad.Module1;

namespace CharPad
{
    /// <summary>
    /// File > Import/Export > Bitmap Image > Import Map: shows a chosen image and on OK builds a
    /// new project of it in prj, which the caller takes over (or deletes on Cancel).
    /// </summary>
    public unsafe partial class FormImportBitmap : Form
    {
        /// <summary>
        /// Stays null until a build succeeds. The project comes from CharProject_New, and this
        /// form's Dispose does not free it.
        /// </summary>
        public C64_CharProject* prj;
        private Bitmap image;

        public FormImportBitmap()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && image != null)
                image.Dispose();
            base.Dispose(disposing);
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            if (dlg_OpenImage.ShowDialog() == DialogResult.OK)
                LoadImage(dlg_OpenImage.FileName);
        }

        /// <summary>
        /// Reads the image into a 32-bit copy (so the file is not kept open) and shows it.
        /// </summary>
        private void LoadImage(string fileName)
        {
            Bitmap bmp;
            try
            {
                // The bytes are read into memory first so the file is not held open. new
                // Bitmap(img) makes a copy that outlives the stream, which Image.FromStream needs
                // to keep open.
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(fileName)))
                using (Image img = Image.FromStream(ms))
                    bmp = new Bitmap(img);
            }
            catch (Exception)
            {
                MessageBox.Show("The selected file is either unsupported or corrupt.", "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The old image is disposed only after the new one has loaded, so a failed load leaves
            // the old preview in place.
            if (image != null)
                image.Dispose();
            image = bmp;
            txt_File.Text = fileName;
            pbx_Image.Image = image;
            // Cell counts round up. For example, a 321 x 200 image gives 41 x 25 cells.
            lbl_Info.Text = image.Width + " x " + image.Height + " pixels, " + (image.Width + 7) / 8 + " x " + (image.Height + 7) / 8 + " cells";
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            if (image == null)
            {
                MessageBox.Show("Please choose an image file.", "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            prj = BuildProject(image);
            if (prj == null)
            {
                MessageBox.Show("The image needs more than 8192 characters.", "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A new project of the image: each 8 x 8 cell (pixels past the image's edge are
        /// background) a hires character with per-character colouring, identical characters
        /// merged, the tile system off and the map the image's cells. Every pixel takes the
        /// nearest C64 colour; the background is the most common one, a character's colour the
        /// most common other one in its cell (11 in a blank cell) and its set pixels all those not
        /// of the background. Null when more than 8192 characters are needed.
        /// </summary>
        public static C64_CharProject* BuildProject(Bitmap bmp)
        {
            // w is the row width padded to whole cells. For example, a 20 x 10 image gives cols 3,
            // rows 2 and w 24.
            int cols = (bmp.Width + 7) / 8, rows = (bmp.Height + 7) / 8, w = cols * 8;
            // 16 lies outside the palette indices 0..15 and marks padding pixels past the right
            // and bottom edges, which are never counted.
            byte[] pixels = Enumerable.Repeat((byte)16, w * rows * 8).ToArray();
            int[] count = new int[16];
            // Caches the palette index for each distinct colour, so Nearest runs once per colour
            // rather than once per pixel.
            Dictionary<int, byte> nearest = new Dictionary<int, byte>();
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    // Stride is in bytes, so dividing by 4 gives pixels per row. Forcing alpha to
                    // opaque lets colours that differ only in transparency share one cache entry.
                    int argb = ((int*)bd.Scan0)[y * bd.Stride / 4 + x] | unchecked((int)0xFF000000);
                    if (!nearest.TryGetValue(argb, out byte c))
                        nearest[argb] = c = Nearest(argb);
                    pixels[y * w + x] = c;
                    count[c]++;
                }
            bmp.UnlockBits(bd);
            // On a tie the lowest palette index wins, because IndexOf returns the first maximum.
            int background = Array.IndexOf(count, count.Max());

            List<(ulong, byte)> chars = new List<(ulong, byte)>();
            Dictionary<(ulong, byte), int> index = new Dictionary<(ulong, byte), int>();
            ushort[] map = new ushort[cols * rows];
            for (int cell = 0; cell < map.Length; cell++)
            {
                int[] cc = new int[16];
                ulong bits = 0;
                // i runs row by row over the cell: pixel row i / 8, pixel column i % 8.
                for (int i = 0; i < 64; i++)
                {
                    // For example, with cols 3, cell 4 is cell row 1, column 1, so its pixel i = 0
                    // is at 8 * w + 8.
                    byte p = pixels[(cell / cols * 8 + i / 8) * w + cell % cols * 8 + i % 8];
                    // Background and padding pixels leave their bit clear and do not count toward
                    // the character's colour.
                    if (p == 16 || p == background)
                        continue;
                    cc[p]++;
                    // Pixel 0 (top-left) goes to bit 63. Each byte of bits, from the top, is then
                    // one pixel row, with the leftmost pixel in the byte's high bit.
                    bits |= 1UL << (63 - i);
                }
                (ulong, byte) key = (bits, (byte)(bits == 0 ? 11 : Array.IndexOf(cc, cc.Max())));
                // The key pairs the bit pattern with the colour, so the same shape in two colours
                // becomes two characters.
                if (!index.TryGetValue(key, out int n))
                {
                    // The limit is checked only when a new character is needed, so the 8193rd
                    // distinct cell returns null before any project is allocated.
                    if (chars.Count == 8192)
                        return null;
                    index[key] = n = chars.Count;
                    chars.Add(key);
                }
                // The cast to ushort cannot lose data, because character numbers stay below 8192.
                map[cell] = (ushort)n;
            }

            C64_CharProject* project = CharProject_New();
            CharArray_SetCharacterQuantity(project->CharArray, chars.Count);
            for (int i = 0; i < chars.Count; i++)
            {
                for (int r = 0; r < 8; r++)
                    project->CharArray->Data[i * 8 + r] = (byte)(chars[i].Item1 >> (56 - r * 8));
                // Attribs receives the character's own colour, chosen in the cell loop above.
                project->CharArray->Attribs[i] = chars[i].Item2;
            }
            TileMap_SetSize(project->Map, (uint)cols, (uint)rows);
            for (int i = 0; i < map.Length; i++)
                project->Map->Data[i] = map[i];
            project->TileMode = 0;
            project->MulticolourMode = 0;
            project->CharacterColorMode = 2;
            project->cibuf[15] = (byte)background;
            return project;
        }

        /// <summary>The C64 colour nearest to argb (squared RGB distance).</summary>
        private static byte Nearest(int argb)
        {
            byte best = 0;
            // Ties keep the lower index, because only a strictly smaller distance replaces best.
            int bestDist = int.MaxValue;
            for (byte i = 0; i < 16; i++)
            {
                // Red, green and blue come from bits 16-23, 8-15 and 0-7 of both argb and the
                // Palette entry, and alpha is ignored.
                int dr = ((argb >> 16) & 255) - ((Palette[i] >> 16) & 255);
                int dg = ((argb >> 8) & 255) - ((Palette[i] >> 8) & 255);
                int db = (argb & 255) - (Palette[i] & 255);
                int dist = dr * dr + dg * dg + db * db;
                if (dist < bestDist)
                {
                    best = i;
                    bestDist = dist;
                }
            }
            return best;
        }

        private void InitializeComponent()
        {
            this.lbl_File = new System.Windows.Forms.Label();
            this.txt_File = new System.Windows.Forms.TextBox();
            this.btn_Browse = new System.Windows.Forms.Button();
            this.pbx_Image = new System.Windows.Forms.PictureBox();
            this.lbl_Info = new System.Windows.Forms.Label();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.dlg_OpenImage = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Image)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_File
            // 
            this.lbl_File.Location = new System.Drawing.Point(12, 15);
            this.lbl_File.Name = "lbl_File";
            this.lbl_File.Size = new System.Drawing.Size(62, 17);
            this.lbl_File.Text = "Image file:";
            // 
            // txt_File
            // 
            this.txt_File.Location = new System.Drawing.Point(80, 12);
            this.txt_File.Name = "txt_File";
            this.txt_File.ReadOnly = true;
            this.txt_File.Size = new System.Drawing.Size(232, 20);
            this.txt_File.TabIndex = 3;
            // 
            // btn_Browse
            // 
            this.btn_Browse.Location = new System.Drawing.Point(318, 10);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new System.Drawing.Size(75, 23);
            this.btn_Browse.TabIndex = 0;
            this.btn_Browse.Text = "Browse...";
            this.btn_Browse.UseVisualStyleBackColor = true;
            this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // pbx_Image
            // 
            this.pbx_Image.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pbx_Image.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbx_Image.Location = new System.Drawing.Point(12, 42);
            this.pbx_Image.Name = "pbx_Image";
            this.pbx_Image.Size = new System.Drawing.Size(381, 240);
            this.pbx_Image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbx_Image.TabStop = false;
            // 
            // lbl_Info
            // 
            this.lbl_Info.Location = new System.Drawing.Point(12, 296);
            this.lbl_Info.Name = "lbl_Info";
            this.lbl_Info.Size = new System.Drawing.Size(219, 17);
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(237, 292);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 1;
            this.btn_Ok.Text = "OK";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(318, 292);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // dlg_OpenImage
            // 
            this.dlg_OpenImage.AutoUpgradeEnabled = false;
            this.dlg_OpenImage.Filter = "Image files (*.png;*.bmp;*.gif)|*.png;*.bmp;*.gif|Any file|*.*";
            this.dlg_OpenImage.Title = "Open Bitmap Image";
            // 
            // FormImportBitmap
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(405, 327);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.lbl_Info);
            this.Controls.Add(this.pbx_Image);
            this.Controls.Add(this.btn_Browse);
            this.Controls.Add(this.txt_File);
            this.Controls.Add(this.lbl_File);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImportBitmap";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Map from Bitmap Image";
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Image)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_File;
        private System.Windows.Forms.TextBox txt_File;
        private System.Windows.Forms.Button btn_Browse;
        private System.Windows.Forms.PictureBox pbx_Image;
        private System.Windows.Forms.Label lbl_Info;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.OpenFileDialog dlg_OpenImage;
    }
}
