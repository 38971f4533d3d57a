/*
 * A tool window edits the selected tile of a project reached through an unmanaged pointer.
 * MakeBitmap renders that tile at one screen pixel per tile pixel into bmp_buf. UpdateForm sizes
 * the picture box to the zoomed tile, and Paint stretches the buffer by zoom and overlays a cell
 * grid. Mouse handlers map picture coordinates to tile pixels and cells, EditAt applies the
 * checked tool and rebuilds the buffer, and mouse-up raises the project's re-render flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.InteropServices;

namespace CharPad
{
	public partial class FormTileEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tile data, selections, the pen and the redraw flags are all read and written through
		/// this pointer, which is set once in the constructor.
		/// </summary>
		unsafe private C64_CharProject* prj;

		unsafe public FormTileEdit(System.Windows.Forms.Form Parent, C64_CharProject* project)
		{
			// If any setup step throws, the finally disposes the half-built form before the
			// exception propagates.
			bool OK = false; try
			{
				AutoScaleMode = AutoScaleMode.None;

				InitializeComponent();

				prj = project;

				// These calls need prj to be assigned. ResetForm paints while bmp_buf is still
				// null, which Paint tolerates, and UpdateForm then resizes for the finished
				// buffer.
				ResetForm();
				MakeBitmap();
				UpdateForm();
				
				OK = true;
			}
			finally { if (!OK) base.Dispose(true); }
		}

		private System.Drawing.Bitmap bmp_buf = null;
		/// <summary>
		/// Screen pixels per tile pixel; the zoom buttons keep it between 8 and 16.
		/// </summary>
		private int zoom = 8;

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pbx_Edit;
		private System.Windows.Forms.ToolStripButton btn_Pen1;
		private System.Windows.Forms.ToolStripButton btn_Pen2;
		private System.Windows.Forms.ToolStripButton btn_Flood;
		private System.Windows.Forms.ToolStripButton btn_Char;
		private System.Windows.Forms.ToolStripButton btn_ZoomOut;
		private System.Windows.Forms.ToolStripButton btn_ZoomIn;
		private System.ComponentModel.Container components = null;

		private void DisposeResources()
		{
			if (components != null) components.Dispose();
			if (bmp_buf != null) bmp_buf.Dispose();
		}

		/// <summary>
		/// The base dispose still runs if releasing the components or the buffer throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeResources();
				}
				finally { base.Dispose(true); }
			}
			else base.Dispose(false);
		}

		protected void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CharPad.FormTileEdit));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btn_Pen1 = new System.Windows.Forms.ToolStripButton();
			this.btn_Pen2 = new System.Windows.Forms.ToolStripButton();
			this.btn_Flood = new System.Windows.Forms.ToolStripButton();
			this.btn_Char = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_ZoomOut = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomIn = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pbx_Edit = new System.Windows.Forms.PictureBox();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pbx_Edit).BeginInit();
			base.SuspendLayout();
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 
                this.btn_Pen1, this.btn_Pen2, this.btn_Flood, this.btn_Char, this.toolStripSeparator1, this.btn_ZoomOut, this.btn_ZoomIn
             });
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(279, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			this.btn_Pen1.Checked = true;
			this.btn_Pen1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btn_Pen1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Pen1.Image = (Image)resources.GetObject("btn_Pen1.Image");
			this.btn_Pen1.ImageTransparentColor = Color.Silver;
			this.btn_Pen1.Name = "btn_Pen1";
			this.btn_Pen1.Size = new System.Drawing.Size(23, 22);
			this.btn_Pen1.Text = "Pen Tool : Size 1";
			this.btn_Pen1.Click += new System.EventHandler(btn_Pen1_Click);
			this.btn_Pen2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Pen2.Image = (Image)resources.GetObject("btn_Pen2.Image");
			this.btn_Pen2.ImageTransparentColor = Color.Silver;
			this.btn_Pen2.Name = "btn_Pen2";
			this.btn_Pen2.Size = new System.Drawing.Size(23, 22);
			this.btn_Pen2.Text = "Pen Tool : Size 2";
			this.btn_Pen2.Click += new System.EventHandler(btn_Pen2_Click);
			this.btn_Flood.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Flood.Image = (Image)resources.GetObject("btn_Flood.Image");
			this.btn_Flood.ImageTransparentColor = Color.Silver;
			this.btn_Flood.Name = "btn_Flood";
			this.btn_Flood.Size = new System.Drawing.Size(23, 22);
			this.btn_Flood.Text = "Flood Fill Tool";
			this.btn_Flood.Click += new System.EventHandler(btn_Flood_Click);
			this.btn_Char.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Char.Image = (Image)resources.GetObject("btn_Char.Image");
			this.btn_Char.ImageTransparentColor = Color.Silver;
			this.btn_Char.Name = "btn_Char";
			this.btn_Char.Size = new System.Drawing.Size(23, 22);
			this.btn_Char.Text = "Char Paint Tool";
			this.btn_Char.Click += new System.EventHandler(btn_Char_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			this.btn_ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ZoomOut.Image = (Image)resources.GetObject("btn_ZoomOut.Image");
			this.btn_ZoomOut.ImageTransparentColor = Color.Silver;
			this.btn_ZoomOut.Name = "btn_ZoomOut";
			this.btn_ZoomOut.Size = new System.Drawing.Size(23, 22);
			this.btn_ZoomOut.Text = "Zoom Out";
			this.btn_ZoomOut.Click += new System.EventHandler(btn_ZoomOut_Click);
			this.btn_ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ZoomIn.Image = (Image)resources.GetObject("btn_ZoomIn.Image");
			this.btn_ZoomIn.ImageTransparentColor = Color.Silver;
			this.btn_ZoomIn.Name = "btn_ZoomIn";
			this.btn_ZoomIn.Size = new System.Drawing.Size(23, 22);
			this.btn_ZoomIn.Text = "Zoom In";
			this.btn_ZoomIn.Click += new System.EventHandler(btn_ZoomIn_Click);
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel1 });
			this.statusStrip1.Location = new System.Drawing.Point(0, 311);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(279, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(38, 17);
			this.toolStripStatusLabel1.Text = "Ready";
			this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = SystemColors.ControlDarkDark;

			this.panel1.Controls.Add(this.pbx_Edit);
			this.panel1.Location = new System.Drawing.Point(4, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(271, 275);
			this.panel1.TabIndex = 3;
			this.pbx_Edit.BackColor = SystemColors.Window;


			this.pbx_Edit.Location = new System.Drawing.Point(0, 0);
			this.pbx_Edit.Name = "pbx_Edit";
			this.pbx_Edit.Size = new System.Drawing.Size(256, 256);
			this.pbx_Edit.TabIndex = 1;
			this.pbx_Edit.TabStop = false;
			this.pbx_Edit.MouseLeave += new System.EventHandler(pbx_Edit_MouseLeave);
			this.pbx_Edit.MouseMove += new System.Windows.Forms.MouseEventHandler(pbx_Edit_MouseMove);
			this.pbx_Edit.MouseDown += new System.Windows.Forms.MouseEventHandler(pbx_Edit_MouseDown);
			this.pbx_Edit.Paint += new System.Windows.Forms.PaintEventHandler(pbx_Edit_Paint);
			this.pbx_Edit.MouseUp += new System.Windows.Forms.MouseEventHandler(pbx_Edit_MouseUp);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);

			base.AutoScaleMode = AutoScaleMode.Font;
			
			base.ClientSize = new System.Drawing.Size(279, 333);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.statusStrip1);
			base.Controls.Add(this.toolStrip1);
			base.DoubleBuffered = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.MinimumSize = new System.Drawing.Size(128, 128);
			base.Name = "FormTileEdit";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Tile Editor";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormTileEdit_FormClosing);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pbx_Edit).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void FormTileEdit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// A user close only hides the form, so the same instance keeps its zoom and tool when
			// shown again; other close reasons let it close.
			if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
				Parent.Refresh();
			}
			else e.Cancel = false;
		}

		public void ResetForm()
		{
			zoom = 8;

			UpdateForm();
		}


		unsafe private void pbx_Edit_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// CharProject_DataChanged runs only when a tool is checked, but the redraw flags below are set on
			// every mouse-up.
			if (btn_Pen1.Checked || btn_Pen2.Checked || btn_Flood.Checked || btn_Char.Checked)
				Module1.CharProject_DataChanged(prj);

			prj->ResetStates = 1;
			prj->ReRenderTiles = 1;
			prj->ReRenderMap = 1;
			prj->ReRenderChars = 1;
		}

		unsafe private void pbx_Edit_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The pixel tools work only on decompressed data, so they first offer decompression.
			if (!btn_Char.Checked)
				OfferDecompression();
			// Editing on mouse-down lets a click without movement paint once. A declined
			// decompression is harmless because EditAt ignores pixel tools while the set is
			// compressed.
			EditAt(e.X, e.Y);
		}

		unsafe private void pbx_Edit_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			C64_TileArray* tiles = prj->TileArray;
			// A cell spans 8*zoom screen pixels; at zoom 8, X=130 gives cx=2.
			int cx = e.X / (8 * zoom), cy = e.Y / (8 * zoom);

			// Coordinates can fall outside the picture while the mouse is captured during a drag,
			// so they are checked against the tile's cell bounds.
			if (e.X < 0 || e.Y < 0 || cx >= tiles->Width || cy >= tiles->Height)
			{
				toolStripStatusLabel1.Text = "Ready";
				return;
			}
			// Tiles are stored one after another, each Width*Height cells row by row: with Width
			// 4, Height 4, Selected 2, cx 1, cy 3 the index is (2*4+3)*4+1 = 45.
			toolStripStatusLabel1.Text = "Cell : " + cx + ", " + cy + "  Char : "
				+ tiles->Data[(tiles->Selected * tiles->Height + cy) * tiles->Width + cx];

			// A drag paints along; a flood fill is one per click.
			if (e.Button != System.Windows.Forms.MouseButtons.None && !btn_Flood.Checked)
				EditAt(e.X, e.Y);
		}

		/// <summary>
		/// Applies the checked tool at (x, y) of the enlarged tile: the char tool puts the selected
		/// character into the cell, the pen and flood tools paint with the project's pen while the
		/// data is decompressed.
		/// </summary>
		unsafe private void EditAt(int x, int y)
		{
			C64_TileArray* tiles = prj->TileArray;
			ushort* cells = tiles->Data + tiles->Selected * tiles->Width * tiles->Height;
			// Tile-pixel coordinates; at zoom 10, x=95 gives px=9, which lies in cell column 1.
			int px = x / zoom, py = y / zoom;

			if (x < 0 || y < 0 || px >= tiles->Width * 8 || py >= tiles->Height * 8)
				return;
			ushort* cell = cells + py / 8 * tiles->Width + px / 8;
			// The char tool writes only a different value, so dragging over cells that already
			// hold it changes nothing. The next branch returns for that case and for pixel tools
			// on compressed data.
			if (btn_Char.Checked && *cell != prj->CharArray->Selected)
			{
				*cell = (ushort)prj->CharArray->Selected;
				// The cell may now share its character with another tile.
				prj->cset_compressed = 1;
			}
			else if (btn_Char.Checked || prj->cset_compressed != 0)
				return;
			else if (btn_Flood.Checked)
				Module1.CharGrid_FloodFill(prj, cells, (int)tiles->Width, (int)tiles->Height, (int)tiles->Selected, px, py, prj->pen);
			else
				Module1.CharGrid_PaintPixel(prj, cells, (int)tiles->Width, (int)tiles->Height, (int)tiles->Selected, px, py, prj->pen, btn_Pen2.Checked ? 2 : 1);
			// The buffer is rebuilt only after a real change, since the early return skips it.
			MakeBitmap();
			pbx_Edit.Refresh();
		}

		private void pbx_Edit_MouseLeave(object sender, System.EventArgs e)
		{
			toolStripStatusLabel1.Text = "Ready";
		}

		private void btn_ZoomOut_Click(object sender, System.EventArgs e)
		{
			// Each step changes zoom by one and rebuilds the buffer and the picture size.
			if (zoom>8)
			{
				zoom--;
				MakeBitmap();
				UpdateForm();
			}
		}


		private void btn_ZoomIn_Click(object sender, System.EventArgs e)
		{
			if (zoom<16)
			{
				zoom++;
				MakeBitmap();
				UpdateForm();
			}
		}

		private void btn_Pen1_Click(object sender, System.EventArgs e)
		{
			// The four tool buttons act as a radio group: each handler sets all four so exactly
			// one stays checked.
			btn_Pen1.Checked = true;
			btn_Pen2.Checked = false;
			btn_Flood.Checked = false;
			btn_Char.Checked = false;
		}

		private void btn_Pen2_Click(object sender, System.EventArgs e)
		{
			btn_Pen1.Checked = false;
			btn_Pen2.Checked = true;
			btn_Flood.Checked = false;
			btn_Char.Checked = false;
		}

		private void btn_Flood_Click(object sender, System.EventArgs e)
		{
			btn_Pen1.Checked = false;
			btn_Pen2.Checked = false;
			btn_Flood.Checked = true;
			btn_Char.Checked = false;
		}

		private void btn_Char_Click(object sender, System.EventArgs e)
		{
			btn_Pen1.Checked = false;
			btn_Pen2.Checked = false;
			btn_Flood.Checked = false;
			btn_Char.Checked = true;
		}

		unsafe private bool OfferDecompression()
		{
			// The return value is true only when the user agreed and decompression ran; a null
			// project, uncompressed data or a No answer give false.
			if (prj != null && prj->cset_compressed != 0)
			{
				
			
				string txt = "Pixel-level tile operations require that the project's character "
						+ "and tile set data be decompressed."
						+ "\r\n\r\nDecompression will cause any unused characters to be lost."
						+ "\r\n\r\nProceed?";
					
			
					DialogResult dr
						= MessageBox.Show(txt, "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			
			
					if (dr == DialogResult.Yes)
					{
						// After decompression every view is flagged, including RedrawAll, since
						// character numbering may have changed.
						Module1.CharProject_DecompressAllData(prj);
						Module1.CharProject_DataChanged(prj);
						prj->ResetStates = 1;
						prj->ReRenderTiles = 1;
						prj->ReRenderMap = 1;
						prj->ReRenderChars = 1;
						prj->RedrawAll = 1;

						return true;
					}
					else
					{
						return false;
					}
			}
			else
					return false;
		}


		/// <summary>
		/// Rebuilds the unscaled buffer of the selected tile; zoom is applied by Paint.
		/// </summary>
		unsafe public void MakeBitmap()
		{
			C64_TileArray* tiles = prj->TileArray;
			if (bmp_buf != null) bmp_buf.Dispose();
			// The old buffer is disposed before being replaced. The buffer is Width*8 by Height*8
			// pixels.
			bmp_buf = Module1.Paint((int)tiles->Width * 8, (int)tiles->Height * 8,
				(px, stride) => Module1.DrawTile(px, stride, prj, tiles->Selected, false, false));
			// The picture sits in a panel, which a Refresh of the form does not reach under Mono.
			pbx_Edit.Invalidate();
		}

		unsafe public void UpdateForm()
		{
			// A 4x4-cell tile at zoom 8 gives 256x256, and the autoscrolling panel adds scroll
			// bars when this exceeds its area.
			pbx_Edit.Size = new System.Drawing.Size((int)prj->TileArray->Width * 8 * zoom, (int)prj->TileArray->Height * 8 * zoom);
			pbx_Edit.Refresh();
		}

		unsafe private void pbx_Edit_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int cw = 8 * zoom;
			// Nearest-neighbour sampling with half-pixel offset keeps each tile pixel a sharp
			// zoom-sized square that lines up with the grid.
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			if (bmp_buf != null)
				e.Graphics.DrawImage(bmp_buf, 0, 0, bmp_buf.Width * zoom, bmp_buf.Height * zoom);

			// cell grid
			using (Pen pen_grid = new Pen(Color.FromArgb(-13421773)))
			{
				// Lines start at cw, not 0, so they fall only on inner cell borders.
				for (int x = cw; x < pbx_Edit.Width; x += cw)
					e.Graphics.DrawLine(pen_grid, x, 0, x, pbx_Edit.Height);
				for (int y = cw; y < pbx_Edit.Height; y += cw)
					e.Graphics.DrawLine(pen_grid, 0, y, pbx_Edit.Width, y);
			}
		}
	}
}
