/*
 * Shows a project's tiles as a scrollable, zoomable grid and edits the tile set through a pointer
 * to the project struct. The constructor fills the size combo, then runs ResetForm, MakeBitmap and
 * UpdateForm. MakeBitmap renders an unscaled buffer of only the rows in view, starting at the
 * scrollbar's row, and Paint scales that buffer by zoom and draws the grid over it. Clicks, the
 * quantity box and the size combo write to the project and set its re-render flags. When the user
 * closes the window it is hidden rather than destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CharPad
{
    public partial class FormTiles : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tile sizes run from 1 to 8 characters each way, and the size combo's index is derived
        /// from these limits.
        /// </summary>
        private const int Max_Width = 8;
        private const int Max_Height = 8;

        /// <summary>
        /// The form reads and writes through this pointer but never frees it; Dispose releases only
        /// components and bmp_buf.
        /// </summary>
        private unsafe C64_CharProject* prj;
        /// <summary>
        /// Holds one buffer pixel per tile pixel, since zoom is applied only when painting. It is
        /// disposed before each rebuild and on Dispose.
        /// </summary>
        private Bitmap bmp_buf;

        /// <summary>
        /// Screen pixels per tile pixel. The zoom buttons keep it between 1 and 10, and
        /// ResetForm(true) sets it to 2.
        /// </summary>
        private int zoom;
        /// <summary>
        /// While this is false, the size handler skips its prompt, so proceed stays false and the
        /// tile size is left unchanged.
        /// </summary>
        private bool confirm_size_change;

        private ToolStrip toolStrip1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripSeparator toolStripSeparator1;
        private PictureBox pbx_Tiles;
        private VScrollBar scb_Scroll;
        private ToolStripButton btn_Shades;
        private ToolStripButton btn_Grid;
        private ToolStripButton btn_ZoomOut;
        private ToolStripButton btn_ZoomIn;
        private ToolStripButton btn_Smooth;
        private ToolStripLabel tslbl_Quantity;
        private ToolStripTextBox tstbx_Quantity;
        private ToolStripLabel tslbl_Size;
        private ToolStripComboBox tscbx_Size;
        private IContainer components = null;

        public unsafe FormTiles(Form Parent, C64_CharProject* project)
        {
            try
            {
                this.AutoScaleMode = AutoScaleMode.None;

                InitializeComponent();

                this.tscbx_Size.Items.Clear();
                // The combo lists every size from 1 x 2 to 8 x 8 except 1 x 1, so a size's index
                // is (w-1)*8 + (h-1) - 1. For example, 2 x 3 is at index 9.
                for (int wl = 1; wl <= Max_Width; wl++)
                    for (int hl = 1; hl <= Max_Height; hl++)
                        if (wl != 1 || hl != 1)
                            this.tscbx_Size.Items.Add(wl.ToString() + " x " + hl.ToString());

                prj = project;
                confirm_size_change = true;
                
                // At this point the first UpdateForm repaints before any buffer exists, so Paint
                // has to handle a null bmp_buf.
                ResetForm(true);
                MakeBitmap();
                UpdateForm();
            }
            catch (Exception)
            {
                // Frees any controls already created and then rethrows the exception.
                Dispose();
                throw;
            }
        }

        private void DisposeResources()
        {
            if (components != null)
                components.Dispose();
            if (bmp_buf != null)
                bmp_buf.Dispose();
        }

        /// <summary>
        /// Managed resources are released only when disposing. The finally block still runs the
        /// base Dispose if DisposeResources throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        protected void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTiles));
            this.pbx_Tiles = new PictureBox();
            this.scb_Scroll = new VScrollBar();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_Shades = new ToolStripButton();
            this.btn_Grid = new ToolStripButton();
            this.btn_Smooth = new ToolStripButton();
            this.btn_ZoomOut = new ToolStripButton();
            this.btn_ZoomIn = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tslbl_Quantity = new ToolStripLabel();
            this.tstbx_Quantity = new ToolStripTextBox();
            this.tslbl_Size = new ToolStripLabel();
            this.tscbx_Size = new ToolStripComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Tiles)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbx_Tiles
            // 
            this.pbx_Tiles.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
			| AnchorStyles.Left) | AnchorStyles.Right)); 
            this.pbx_Tiles.BackColor = SystemColors.ControlDarkDark;
            this.pbx_Tiles.Location = new System.Drawing.Point(4, 28);
            this.pbx_Tiles.Name = "pbx_Tiles";
            this.pbx_Tiles.Size = new System.Drawing.Size(400, 240);
            this.pbx_Tiles.TabIndex = 0;
            this.pbx_Tiles.TabStop = false;
            this.pbx_Tiles.MouseLeave += new System.EventHandler(this.pbx_Tiles_MouseLeave);
            this.pbx_Tiles.MouseMove += new MouseEventHandler(this.pbx_Tiles_MouseMove);
            this.pbx_Tiles.MouseDown += new MouseEventHandler(this.pbx_Tiles_MouseDown);
            this.pbx_Tiles.Paint += new PaintEventHandler(this.pbx_Tiles_Paint);
            // 
            // scb_Scroll
            // 
            this.scb_Scroll.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
			| AnchorStyles.Right))); 
            this.scb_Scroll.LargeChange = 1;
            this.scb_Scroll.Location = new System.Drawing.Point(404, 28);
            this.scb_Scroll.Name = "scb_Scroll";
            this.scb_Scroll.Size = new System.Drawing.Size(16, 240);
            this.scb_Scroll.TabIndex = 1;
            this.scb_Scroll.ValueChanged += new System.EventHandler(this.scb_Scroll_ValueChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.toolStrip1.Items.AddRange(
				new ToolStripItem[] {
					this.btn_Shades,
					this.btn_Grid,
					this.btn_Smooth,
					this.btn_ZoomOut,
					this.btn_ZoomIn,
					this.toolStripSeparator1,
					this.tslbl_Quantity,
					this.tstbx_Quantity,
					this.tslbl_Size,
					this.tscbx_Size
					});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(424, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btn_Shades
            // 
            this.btn_Shades.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_Shades.Image = (System.Drawing.Image)(resources.GetObject("btn_Shades.Image"));
            this.btn_Shades.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_Shades.Name = "btn_Shades";
            this.btn_Shades.Size = new System.Drawing.Size(23, 22);
            this.btn_Shades.Text = "Material Vision (On/Off)";
            this.btn_Shades.ToolTipText = "Material Vision (On/Off)";
            this.btn_Shades.Click += new System.EventHandler(this.btn_Shades_Click);
            // 
            // btn_Grid
            // 
            this.btn_Grid.Checked = true;
            this.btn_Grid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btn_Grid.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_Grid.Image = (System.Drawing.Image)(resources.GetObject("btn_Grid.Image"));
            this.btn_Grid.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_Grid.Name = "btn_Grid";
            this.btn_Grid.Size = new System.Drawing.Size(23, 22);
            this.btn_Grid.Text = "Grid (On/Off)";
            this.btn_Grid.Click += new System.EventHandler(this.btn_Grid_Click);
            // 
            // btn_Smooth
            // 
            this.btn_Smooth.Checked = true;
            this.btn_Smooth.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btn_Smooth.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_Smooth.Image = (System.Drawing.Image)(resources.GetObject("btn_Smooth.Image"));
            this.btn_Smooth.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_Smooth.Name = "btn_Smooth";
            this.btn_Smooth.Size = new System.Drawing.Size(23, 22);
            this.btn_Smooth.Text = "Smoothing (On/Off)";
            this.btn_Smooth.Click += new System.EventHandler(this.btn_Smooth_Click);
            // 
            // btn_ZoomOut
            // 
            this.btn_ZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_ZoomOut.Image = (System.Drawing.Image)(resources.GetObject("btn_ZoomOut.Image"));
            this.btn_ZoomOut.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_ZoomOut.Name = "btn_ZoomOut";
            this.btn_ZoomOut.Size = new System.Drawing.Size(23, 22);
            this.btn_ZoomOut.Text = "Zoom Out";
            this.btn_ZoomOut.Click += new System.EventHandler(this.btn_ZoomOut_Click);
            // 
            // btn_ZoomIn
            // 
            this.btn_ZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btn_ZoomIn.Image = (System.Drawing.Image)(resources.GetObject("btn_ZoomIn.Image"));
            this.btn_ZoomIn.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_ZoomIn.Name = "btn_ZoomIn";
            this.btn_ZoomIn.Size = new System.Drawing.Size(23, 22);
            this.btn_ZoomIn.Text = "Zoom In";
            this.btn_ZoomIn.Click += new System.EventHandler(this.btn_ZoomIn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tslbl_Quantity
            // 
            this.tslbl_Quantity.Name = "tslbl_Quantity";
            this.tslbl_Quantity.Size = new System.Drawing.Size(49, 22);
            this.tslbl_Quantity.Text = "Quantity";
            // 
            // tstbx_Quantity
            // 
            this.tstbx_Quantity.MaxLength = 5;
            this.tstbx_Quantity.Name = "tstbx_Quantity";
            this.tstbx_Quantity.Size = new System.Drawing.Size(50, 25);
            this.tstbx_Quantity.Text = "256";
            this.tstbx_Quantity.KeyPress += new KeyPressEventHandler(this.tstbx_Quantity_KeyPress);
            // 
            // tslbl_Size
            // 
            this.tslbl_Size.Name = "tslbl_Size";
            this.tslbl_Size.Size = new System.Drawing.Size(26, 22);
            this.tslbl_Size.Text = "Size";
            // 
            // tscbx_Size
            // 
            this.tscbx_Size.DropDownStyle =	ComboBoxStyle.DropDownList;
            this.tscbx_Size.MaxLength = 5;
            this.tscbx_Size.Name = "tscbx_Size";
            this.tscbx_Size.Size = new System.Drawing.Size(75, 25);
            this.tscbx_Size.SelectedIndexChanged += new System.EventHandler(this.tscbx_Size_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(
				new ToolStripItem[] {
					this.toolStripStatusLabel1,
					this.toolStripStatusLabel2
					});
            this.statusStrip1.Location = new System.Drawing.Point(0, 275);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(424, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(204, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "Ready";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(204, 17);
            this.toolStripStatusLabel2.Spring = true;
            this.toolStripStatusLabel2.Text = "Data Size: 0 Bytes";
            this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormTiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 297);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.scb_Scroll);
            this.Controls.Add(this.pbx_Tiles);
            DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(128, 128);
            this.Name = "FormTiles";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Tile Set";
            this.ClientSizeChanged += new System.EventHandler(this.FormTiles_ClientSizeChanged);
            this.FormClosing += new FormClosingEventHandler(this.FormTiles_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbx_Tiles)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FormTiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling a user close keeps the form and its state for reuse. Closes for any other
            // reason go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                Parent.Refresh();
            }
            else
                e.Cancel = false;
        }

        /// <summary>
        /// Pass false to keep the current zoom, for example when the project is reloaded.
        /// </summary>
        public void ResetForm(bool include_zoom)
        {
            scb_Scroll.Value = 0;
            btn_Grid.Checked = true;
            btn_Shades.Checked = false;
            if (include_zoom)
                this.zoom = 2;
            UpdateForm();
        }

        private void FormTiles_ClientSizeChanged(object sender, System.EventArgs e)
        {
            // The number of tiles per row and column depends on the picture box size, so both the
            // buffer and the scroll range must be rebuilt.
            MakeBitmap();
            pbx_Tiles.Refresh();
            UpdateForm();
        }

        private void pbx_Tiles_MouseLeave(object sender, System.EventArgs e)
        {
            this.toolStripStatusLabel1.Text = "Ready";
        }

        /// <summary>
        /// The tile under (x, y) in the view, or -1 outside the tiles drawn.
        /// </summary>
        private unsafe int TileAt(int x, int y)
        {
            // A tile's size on screen is its characters times 8 pixels times zoom. A 2 x 2 tile at
            // zoom 2 is 32 x 32.
            int tw = (int)prj->TileArray->Width * 8 * zoom, th = (int)prj->TileArray->Height * 8 * zoom;
            // At least one tile per row, even when a tile is wider than the view. A 400-pixel-wide
            // view holds 12 tiles of 32 pixels.
            int B_Num_H = Math.Max(1, pbx_Tiles.Width / tw);

            // Clicks to the right of the last full column miss, because a partial column is never
            // laid out.
            if (x < 0 || y < 0 || x / tw >= B_Num_H)
                return -1;
            // The scroll value counts rows. Continuing the example, (100, 40) at scroll 3 gives
            // row 4 and column 3, so tile 4*12+3 = 51.
            int tile = (y / th + scb_Scroll.Value) * B_Num_H + x / tw;
            return tile < prj->TileArray->Quantity ? tile : -1;
        }

        private unsafe void pbx_Tiles_MouseDown(object sender, MouseEventArgs e)
        {
            int tile = TileAt(e.X, e.Y);
            if (tile < 0)
                return;

            // Shift extends the selection from its first tile; a plain click selects one tile.
            if ((Control.ModifierKeys & Keys.Shift) == 0)
                prj->TileArray->Selected = (uint)tile;
            // Without Shift, Selected and SelEnd become the same tile. With Shift, only the end
            // moves.
            prj->TileArray->SelEnd = (uint)tile;
            // These flags tell other views to refresh. This view rebuilds its own buffer right
            // away.
            prj->ResetStates = 1;
            prj->ReRenderTiles = 1;
            MakeBitmap();
            pbx_Tiles.Refresh();
        }

        private void pbx_Tiles_MouseMove(object sender, MouseEventArgs e)
        {
            int tile = TileAt(e.X, e.Y);
            toolStripStatusLabel1.Text = tile < 0 ? "Ready" : "Tile : " + tile;
        }

        private void scb_Scroll_ValueChanged(object sender, System.EventArgs e)
        {
            // The scroll value is the first row rendered, so a new value needs a new buffer.
            MakeBitmap();
            this.pbx_Tiles.Refresh();
        }

        private void btn_Shades_Click(object sender, System.EventArgs e)
        {
            if (this.btn_Shades.Checked)
                this.btn_Shades.Checked = false;
            else
                this.btn_Shades.Checked = true;
            // The Shades state is passed to RenderItems, so the buffer has to be rebuilt.
            MakeBitmap();
            this.pbx_Tiles.Refresh();
        }

        private void btn_Grid_Click(object sender, System.EventArgs e)
        {
            if (this.btn_Grid.Checked)
                this.btn_Grid.Checked = false;
            else
                this.btn_Grid.Checked = true;
            MakeBitmap();
            this.pbx_Tiles.Refresh();
        }

        private void btn_ZoomOut_Click(object sender, System.EventArgs e)
        {
            // Zoom must stay at least 1, because the tile size in pixels is a divisor in the
            // layout code.
            if (this.zoom > 1)
            {
                zoom--;
                this.MakeBitmap();
                this.pbx_Tiles.Refresh();
                this.UpdateForm();
            }
        }

        private void btn_ZoomIn_Click(object sender, System.EventArgs e)
        {
            if (zoom < 10)
            {
                zoom++;
                this.MakeBitmap();
                this.pbx_Tiles.Refresh();
                this.UpdateForm();
            }
        }

        private void btn_Smooth_Click(object sender, System.EventArgs e)
        {
            if (this.btn_Smooth.Checked)
                this.btn_Smooth.Checked = false;
            else
                this.btn_Smooth.Checked = true;
            // Smoothing only changes the interpolation mode used in Paint.
            MakeBitmap();
            this.pbx_Tiles.Refresh();
        }

        private unsafe void tstbx_Quantity_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Edits are ignored when there is no project or tile array, or when tile mode is off.
            if (prj == null || prj->TileArray == null || prj->TileMode == 0)
                return;

            // Only Enter (char 13) commits. Any other key just edits the text.
            if (e.KeyChar == 13)
            {
                int q;
                // Accepts 1 to 8192. Otherwise UpdateForm below puts the current quantity back in
                // the box.
                if (Int32.TryParse(tstbx_Quantity.Text, out q)
                    && q > 0
                    && q < 8193)
                {
                    // New tiles are of character 0, which tile 0 holds too.
                    if (q > prj->TileArray->Quantity)
                        prj->cset_compressed = 1;
                    Module1.TileArray_SetTileQuantity(prj->TileArray, q);
				    // Keeps the selection within the new last index, q-1.
				    Module1.TileArray_ClampSelection(prj->TileArray, ((uint)q)-1);
				    Module1.CharProject_InitRuntime(prj);
				    Module1.CharProject_DataChanged(prj);
				    prj->ResetStates = 1;
				    prj->ReRenderTiles = 1;
				    prj->RedrawAll = 1;
				    prj->ReRenderMap = 1;
                }
                this.UpdateForm();
            }
        }

        private unsafe void tscbx_Size_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			bool proceed = false;

            if (prj == null || prj->TileArray == null || prj->TileMode == 0)
                return;

            // Reverses the index encoding. Index 9 gives value 10, so the width is 10/8+1 = 2 and
            // the height is 10%8+1 = 3.
            int value = (this.tscbx_Size.SelectedIndex+1);
            int tile_width = (value / Max_Height) + 1;
            int tile_height = (value % Max_Height) + 1;

			if (this.confirm_size_change)
			{
				if (System.Windows.Forms.MessageBox.Show("The project's tile size is about to change." + 
					"\r\n\r\nThis operation may cause loss of existing tile data." + 
					"\r\n\r\nProceed?", "CharPad", 
					System.Windows.Forms.MessageBoxButtons.YesNo, 
					System.Windows.Forms.MessageBoxIcon.Exclamation) 
					== System.Windows.Forms.DialogResult.Yes)
				{
					proceed = true;
				}
				else
					proceed = false;
			}

			// Cells a tile gains are of character 0, which tile 0 holds too.
			bool grows = tile_width > prj->TileArray->Width || tile_height > prj->TileArray->Height;

			// The project is marked changed only when SetTileSize reports success.
			if (proceed && Module1.TileArray_SetTileSize(prj->TileArray, tile_width, tile_height, true))
            {
				if (grows)
					prj->cset_compressed = 1;
				Module1.CharProject_InitRuntime(prj);
				Module1.CharProject_DataChanged(prj);
				prj->ResetStates = 1;
				prj->ReRenderTiles = 1;
				prj->RedrawAll = 1;
				prj->ReRenderMap = 1;
				prj->ReRenderChars = 1;
			}

			// Selects the combo entry for the actual size, so a declined or failed change snaps
			// back.
			this.UpdateForm();
        }

        /// <summary>
        /// Sets the scroll range, quantity box, size combo and data size from the project and
        /// repaints.
        /// </summary>
        public unsafe void UpdateForm()
        {
            C64_TileArray* tiles = prj->TileArray;
            int tw = (int)tiles->Width * 8 * zoom, th = (int)tiles->Height * 8 * zoom;
            int B_Num_H = Math.Max(1, pbx_Tiles.Width / tw);
            // Rows are rounded up. 256 tiles at 12 per row make 22 rows.
            int rows = ((int)tiles->Quantity + B_Num_H - 1) / B_Num_H;

            // LargeChange is 1, so Maximum is the highest value the bar can reach. With 22 rows
            // and 240/32 = 7 full rows in view, the maximum is 15.
            scb_Scroll.Maximum = Math.Max(0, rows - pbx_Tiles.Height / th);
            tstbx_Quantity.Text = tiles->Quantity.ToString();
            // The combo shows the current size without asking to change it.
            confirm_size_change = false;
            // Selecting the entry raises SelectedIndexChanged. The flag around it keeps that event
            // from changing the size.
            tscbx_Size.SelectedIndex = (int)((tiles->Width - 1) * Max_Height + tiles->Height - 1) - 1;
            confirm_size_change = true;
            // Counts one byte per character cell. For example, 256 tiles of 2 x 2 give 1024 bytes.
            toolStripStatusLabel2.Text = "Data Size: " + tiles->Quantity * tiles->Width * tiles->Height + " Bytes";
            pbx_Tiles.Refresh();
        }

        /// <summary>
        /// Rebuilds the unscaled buffer of the tiles in view; zoom is applied by Paint.
        /// </summary>
        public unsafe void MakeBitmap()
        {
            int tw = (int)prj->TileArray->Width * 8 * zoom, th = (int)prj->TileArray->Height * 8 * zoom;
            int B_Num_H = Math.Max(1, pbx_Tiles.Width / tw);
            // Rounds up so a partly visible bottom row is still rendered.
            int B_Num_V = (pbx_Tiles.Height + th - 1) / th;

            // The previous buffer is disposed before it is replaced, so only one is ever held.
            if (bmp_buf != null)
                bmp_buf.Dispose();
            bmp_buf = Module1.RenderItems(prj, B_Num_H, B_Num_V, scb_Scroll.Value, false, btn_Shades.Checked);
        }

        private unsafe void pbx_Tiles_Paint(object sender, PaintEventArgs e)
        {
            int tw = (int)prj->TileArray->Width * 8 * zoom, th = (int)prj->TileArray->Height * 8 * zoom;

            // Half-pixel offset keeps the scaled pixels aligned with the grid lines drawn at
            // multiples of the tile size.
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            e.Graphics.InterpolationMode = btn_Smooth.Checked ? InterpolationMode.Bilinear : InterpolationMode.NearestNeighbor;
            if (bmp_buf != null)
                e.Graphics.DrawImage(bmp_buf, 0, 0, bmp_buf.Width * zoom, bmp_buf.Height * zoom);

            // The grid is drawn over the scaled image, with one cell per tile of tw x th pixels.
            if (btn_Grid.Checked && bmp_buf != null)
                Module1.DrawGrid(e.Graphics, bmp_buf.Width * zoom, bmp_buf.Height * zoom, tw, th);
        }
    }
}
