/*
 * Map editor window over a C64_CharProject reached through a raw pointer. Mouse handlers turn
 * picture-box points into map cells with CellAt, and the checked tool then edits map->Data, sets
 * the map selection or moves the scroll bars; edits raise ReRenderMap and are reported to the
 * project on MouseUp. MakeBitmap renders only the cells in view into an unscaled buffer, and Paint
 * scales that buffer by zoom and draws the grid and selection over it. UpdateForm derives the
 * scroll ranges from map size, view size and zoom, so a change to any of these is followed by both
 * MakeBitmap and UpdateForm.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CharPad
{
	public partial class FormMap: System.Windows.Forms.Form
	{
		/// <summary>
		/// The project is read and written in place through this pointer, so edits made here are
		/// seen at once by other code holding the same project.
		/// </summary>
		private unsafe C64_CharProject* prj;
		private System.Drawing.Bitmap bmp_buf;
		/// <summary>
		/// Screen pixels per source pixel; ResetForm sets 2 and the zoom buttons keep it within 1
		/// to 10.
		/// </summary>
		private int zoom;
		/// <summary>
		/// Map cell under the last mouse press: selection anchor, pan grip and flood origin.
		/// </summary>
		private int px, py;
		/// <summary>
		/// Cleared on each press and set when the stroke changes a cell; MouseUp reads it to report
		/// the stroke once.
		/// </summary>
		private bool data_modified;
		private bool selection_modified;

		public unsafe FormMap(System.Windows.Forms.Form Parent, C64_CharProject* project)
		{
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

			InitializeComponent();

			prj = project;
			ResetForm(true);

			// The buffer is built only after ResetForm has set zoom, because the number of cells
			// in view depends on it.
			this.MakeBitmap();
			this.UpdateForm();

		}

		/// <summary>
		/// Closing by the user only hides the window so it can be shown again; any other close
		/// reason lets it close.
		/// </summary>
		private void FormMap_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
				this.Parent.Refresh();
			}
			else
			{
				e.Cancel = false;
			}
		}

		/// <summary>
		/// Returns the view to its origin with grid on and shades off; zoom is kept unless
		/// include_zoom is set.
		/// </summary>
		public unsafe void ResetForm(bool include_zoom)
		{
			this.scb_ScrollX.Value = 0;
			this.scb_ScrollY.Value = 0;

			this.btn_Grid.Checked = true;
			this.btn_Shades.Checked = false;

			if (include_zoom)
			{
				zoom = 2;
			}

			this.UpdateForm();
		}

		/// <summary>
		/// Starts a stroke at the cell pressed, kept in px, py as the corner of a selection or the
		/// grip of a pan. Flood fill acts here once; the other tools act through MouseMove.
		/// </summary>
		private unsafe void pbx_Map_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point c = CellAt(e.X, e.Y);
			C64_TileMap* map = prj->Map;

			data_modified = false;
			px = c.X;
			py = c.Y;

			// The flood value is the selected tile in tile mode, else the selected char; the map
			// is flagged only if TileMap_FloodFill returns true.
			if (e.Button == MouseButtons.Left && btn_Flood.Checked && c.X < map->Width && c.Y < map->Height
				&& Module1.TileMap_FloodFill(map, (uint)c.X, (uint)c.Y, (ushort)(prj->TileMode != 0 ? prj->TileArray->Selected : prj->CharArray->Selected)))
			{
				data_modified = true;
				prj->ReRenderMap = 1;
			}

			// Running MouseMove here lets pen, dropper and selection act on the pressed cell
			// itself, which gives a 1x1 selection on a plain click.
			pbx_Map_MouseMove(sender, e);
		}

		/// <summary>
		/// Shows the cell under the pointer and what it holds; while the left button is held the
		/// checked tool acts there.
		/// </summary>
		private unsafe void pbx_Map_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point c = CellAt(e.X, e.Y);
			C64_TileMap* map = prj->Map;
			bool held = e.Button == MouseButtons.Left;
			bool inside = c.X >= 0 && c.Y >= 0 && c.X < map->Width && c.Y < map->Height;
			ushort v = (ushort)(prj->TileMode != 0 ? prj->TileArray->Selected : prj->CharArray->Selected);
			// A size 2 pen covers the 2x2 block down and right of the cell, clipped at the map
			// edges by the loop bounds below.
			int pen = btn_Pen2.Checked ? 2 : 1;

			if (held && btn_Select.Checked)
			{
				// both corners are kept inside the map
				int x0 = Math.Max(0, Math.Min(px, (int)map->Width - 1)), x1 = Math.Max(0, Math.Min(c.X, (int)map->Width - 1));
				// Example: press at (5,3), drag to (2,7): SelX 2, SelW 4, SelY 3, SelH 5.
				int y0 = Math.Max(0, Math.Min(py, (int)map->Height - 1)), y1 = Math.Max(0, Math.Min(c.Y, (int)map->Height - 1));
				map->SelX = (uint)Math.Min(x0, x1);
				map->SelY = (uint)Math.Min(y0, y1);
				map->SelW = (uint)Math.Abs(x1 - x0) + 1;
				map->SelH = (uint)Math.Abs(y1 - y0) + 1;
				pbx_Map.Refresh();
			}
			else if (held && btn_Pan.Checked)
			{
				// the cell gripped at px, py is moved back under the pointer
				scb_ScrollX.Value = Math.Max(0, Math.Min(scb_ScrollX.Maximum, scb_ScrollX.Value + px - c.X));
				// Example: gripped at column 10, pointer now over column 12, so the scroll value
				// drops by 2 and the gripped cell sits under the pointer again.
				scb_ScrollY.Value = Math.Max(0, Math.Min(scb_ScrollY.Maximum, scb_ScrollY.Value + py - c.Y));
				// The cell is recomputed from the new scroll values so the status line names the
				// cell truly under the pointer.
				c = CellAt(e.X, e.Y);
				inside = c.X >= 0 && c.Y >= 0 && c.X < map->Width && c.Y < map->Height;
			}
			else if (held && inside && btn_Dropper.Checked)
			{
				// The picked value becomes both Selected and SelEnd, and the tile or char view is
				// flagged for redraw.
				v = map->Data[c.Y * map->Width + c.X];
				if (prj->TileMode != 0)
				{
					prj->TileArray->Selected = prj->TileArray->SelEnd = v;
					prj->ReRenderTiles = 1;
				}
				else
				{
					prj->CharArray->Selected = prj->CharArray->SelEnd = v;
					prj->ReRenderChars = 1;
				}
			}
			else if (held && inside && (btn_Pen1.Checked || btn_Pen2.Checked))
			{
				// Only cells whose value differs are written, so a stroke over matching cells
				// leaves data_modified false and nothing is reported.
				for (int y = c.Y; y < c.Y + pen && y < map->Height; y++)
					for (int x = c.X; x < c.X + pen && x < map->Width; x++)
						if (map->Data[y * map->Width + x] != v)
						{
							map->Data[y * map->Width + x] = v;
							data_modified = true;
							prj->ReRenderMap = 1;
						}
			}

			if (inside)
				toolStripStatusLabel1.Text = "Cell : " + c.X + ", " + c.Y + "   " + (prj->TileMode != 0 ? "Tile : " : "Char : ") + map->Data[c.Y * map->Width + c.X];
			else
				toolStripStatusLabel1.Text = "Ready";
		}

		private unsafe void pbx_Map_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (data_modified)
			{
				// The data change is reported once per stroke, on release, not once per painted
				// cell.
				Module1.CharProject_DataChanged(prj);
				prj->ResetStates = 1;
			}
		}

		private void pbx_Map_MouseLeave(object sender, System.EventArgs e)
		{
			toolStripStatusLabel1.Text = "Ready";
		}

		private void FormMap_ClientSizeChanged(object sender, System.EventArgs e)
		{
			// The number of cells in view depends on the picture size, so the buffer is rebuilt
			// before the repaint and the scroll ranges are recalculated after.
			MakeBitmap();
			pbx_Map.Refresh();
			UpdateForm();
		}

		private void scb_ScrollX_ValueChanged(object sender, System.EventArgs e)
		{
			// Scrolling changes which cells are in the buffer, so it is rebuilt rather than just
			// repainted.
			MakeBitmap();
			pbx_Map.Refresh();
		}

		private void scb_ScrollY_ValueChanged(object sender, System.EventArgs e)
		{
			MakeBitmap();
			pbx_Map.Refresh();
		}

		/// <summary>
		/// The six tool buttons act as one choice: each handler checks its own and clears the other
		/// five.
		/// </summary>
		private void btn_Select_Click(object sender, System.EventArgs e)
		{
			btn_Select.Checked = true;
			btn_Pen1.Checked = false;
			btn_Pen2.Checked = false;
			btn_Flood.Checked = false;
			btn_Dropper.Checked = false;
			btn_Pan.Checked = false;

			this.MakeBitmap();
			this.pbx_Map.Refresh();
		}

		private void btn_Pen1_Click(object sender, System.EventArgs e)
		{
			btn_Select.Checked = false;
			btn_Pen1.Checked = true;
			btn_Pen2.Checked = false;
			btn_Flood.Checked = false;
			btn_Dropper.Checked = false;
			btn_Pan.Checked = false;

			this.MakeBitmap();
			this.pbx_Map.Refresh();
		}

		private void btn_Pen2_Click(object sender, System.EventArgs e)
		{
			btn_Select.Checked = false;
			btn_Pen1.Checked = false;
			btn_Pen2.Checked = true;
			btn_Flood.Checked = false;
			btn_Dropper.Checked = false;
			btn_Pan.Checked = false;

			this.MakeBitmap();
			this.pbx_Map.Refresh();
		}

		private void btn_Flood_Click(object sender, System.EventArgs e)
		{
			btn_Select.Checked = false;
			btn_Pen1.Checked = false;
			btn_Pen2.Checked = false;
			btn_Flood.Checked = true;
			btn_Dropper.Checked = false;
			btn_Pan.Checked = false;

			this.MakeBitmap();
			this.pbx_Map.Refresh();
		}

		private void btn_Dropper_Click(object sender, System.EventArgs e)
		{
			btn_Select.Checked = false;
			btn_Pen1.Checked = false;
			btn_Pen2.Checked = false;
			btn_Flood.Checked = false;
			btn_Dropper.Checked = true;
			btn_Pan.Checked = false;

			this.MakeBitmap();
			this.pbx_Map.Refresh();
		}

		private void btn_Pan_Click(object sender, System.EventArgs e)
		{
			btn_Select.Checked = false;
			btn_Pen1.Checked = false;
			btn_Pen2.Checked = false;
			btn_Flood.Checked = false;
			btn_Dropper.Checked = false;
			btn_Pan.Checked = true;

			this.MakeBitmap();
			this.pbx_Map.Refresh();
		}

		private void btn_Shades_Click(object sender, System.EventArgs e)
		{
			if (this.btn_Shades.Checked)
				this.btn_Shades.Checked = false;
			else
				this.btn_Shades.Checked = true;

			// The shades flag is passed to DrawMapCell, so the buffer has to be rebuilt for it to
			// show.
			this.MakeBitmap();
			this.pbx_Map.Refresh();
		}

		private void btn_Grid_Click(object sender, System.EventArgs e)
		{
			if (this.btn_Grid.Checked)
				this.btn_Grid.Checked = false;
			else
				this.btn_Grid.Checked = true;

			this.MakeBitmap();
			this.pbx_Map.Refresh();
		}

		private void btn_4025_Click(object sender, System.EventArgs e)
		{
			// Example at zoom 2: 16 pixel chars give 640 by 400; the form grows by the gap, and
			// since the picture box is anchored on all sides it takes that size. Character size is
			// used even in tile mode.
			int bmp_chr = (zoom * 8);
			int diff_x, diff_y;
			int bmp_width = (bmp_chr * 40);
			int bmp_height = (bmp_chr * 25);

			diff_x = (bmp_width - pbx_Map.Width);
			diff_y = (bmp_height - pbx_Map.Height);

			this.Width = this.Width + diff_x;
			this.Height = this.Height + diff_y;
			MakeBitmap();
			UpdateForm();

		}

		private void btn_ZoomOut_Click(object sender, System.EventArgs e)
		{
			if (zoom > 1)
			{
				zoom--;
				this.MakeBitmap();
				this.UpdateForm();
			}
		}

		private void btn_ZoomIn_Click(object sender, System.EventArgs e)
		{
			if (zoom < 10)
			{
				zoom++;
				this.MakeBitmap();
				this.UpdateForm();
			}
		}

		private void btn_Smooth_Click(object sender, System.EventArgs e)
		{
			if (this.btn_Smooth.Checked)
				this.btn_Smooth.Checked = false;
			else
				this.btn_Smooth.Checked = true;

			this.MakeBitmap();
			this.pbx_Map.Refresh();
		}

		private void tstbx_Width_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only Enter (char 13) commits the typed size.
			if (e.KeyChar == 13)
				SetMapSize(tstbx_Width.Text, true);
		}

		private void tstbx_Height_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
				SetMapSize(tstbx_Height.Text, false);
		}

		/// <summary>
		/// Applies a map width (or height) of 1 to 8192, keeping the top-left part of the map; other
		/// input changes nothing and the boxes show the map's size again.
		/// </summary>
		private unsafe void SetMapSize(string text, bool width)
		{
			int n;
			C64_TileMap* map = prj->Map;

			if (Int32.TryParse(text, out n) && n > 0 && n < 8193)
			{
				// The width flag picks which side takes n; the other side keeps its current value.
				Module1.TileMap_SetSize(map, width ? (uint)n : map->Width, width ? map->Height : (uint)n);
				Module1.CharProject_InitRuntime(prj);
				Module1.CharProject_UndoCheckpoint(prj);
				prj->ResetStates = 1;
				this.MakeBitmap();
			}
			this.UpdateForm();
		}

		/// <summary>
		/// The map cell under a point of the picture box (cells left of or above the view are
		/// negative).
		/// </summary>
		private unsafe Point CellAt(int x, int y)
		{
			Size cell = CellSize();
			// Example: 2x2 char tiles give 16 pixel cells, at zoom 3 that is 48; x 100 gives
			// floor(100/48) 2 plus scroll 5, so column 7. Floor maps x -10 to -1 rather than 0.
			return new Point((int)Math.Floor((double)x / (cell.Width * zoom)) + scb_ScrollX.Value,
				(int)Math.Floor((double)y / (cell.Height * zoom)) + scb_ScrollY.Value);
		}

		/// <summary>
		/// Size in pixels of one map cell at 1:1: a tile with the tile system on, else a character.
		/// </summary>
		private unsafe Size CellSize()
		{
			if (prj->TileMode != 0)
				return new Size((int)prj->TileArray->Width * 8, (int)prj->TileArray->Height * 8);
			return new Size(8, 8);
		}

		/// <summary>
		/// Rebuilds the unscaled buffer of the cells in view from the scroll position; zoom is
		/// applied by Paint.
		/// </summary>
		public unsafe void MakeBitmap()
		{
			Size cell = CellSize();
			C64_TileMap* map = prj->Map;
			// One extra cell covers the partly visible edge; the minimum stops reads past the map.
			// Example: 640 / 16 + 1 is 41, but a 100 wide map scrolled to 80 gives 20.
			int cols = Math.Min(pbx_Map.Width / (cell.Width * zoom) + 1, (int)map->Width - scb_ScrollX.Value);
			int rows = Math.Min(pbx_Map.Height / (cell.Height * zoom) + 1, (int)map->Height - scb_ScrollY.Value);
			int x0 = scb_ScrollX.Value, y0 = scb_ScrollY.Value;
			bool shades = btn_Shades.Checked;

			if (bmp_buf != null)
				bmp_buf.Dispose();
			// Each cell's top-left sits y*cell.Height rows and x*cell.Width pixels in from px; the
			// old buffer is disposed before being replaced.
			bmp_buf = Module1.Paint(cols * cell.Width, rows * cell.Height, (px, stride) =>
			{
				for (int y = 0; y < rows; y++)
					for (int x = 0; x < cols; x++)
					{
						uint v = map->Data[(y0 + y) * map->Width + x0 + x];
						Module1.DrawMapCell(px + y * cell.Height * stride + x * cell.Width, stride, prj, v, shades);
					}
			});
		}

		/// <summary>
		/// Sets the scroll ranges, size boxes and data size from the project and repaints.
		/// </summary>
		public unsafe void UpdateForm()
		{
			Size cell = CellSize();
			C64_TileMap* map = prj->Map;

			// Maximum is map cells minus whole cells in view; example: 100 wide map, 640 / 16 is
			// 40, so 60. With LargeChange 1 the value can reach it.
			scb_ScrollX.Maximum = Math.Max(0, (int)map->Width - pbx_Map.Width / (cell.Width * zoom));
			scb_ScrollY.Maximum = Math.Max(0, (int)map->Height - pbx_Map.Height / (cell.Height * zoom));
			tstbx_Width.Text = map->Width.ToString();
			tstbx_Height.Text = map->Height.ToString();
			toolStripStatusLabel2.Text = "Data Size: " + map->Width * map->Height + " Bytes";
			pbx_Map.Refresh();
		}

		private unsafe void pbx_Map_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Size cell = CellSize();
			int cw = cell.Width * zoom, ch = cell.Height * zoom;
			C64_TileMap* map = prj->Map;

			// the buffer is opaque; SourceCopy would draw nothing at zoom 1 under Mono
			e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
			// Smoothing only changes how the buffer is scaled here; the buffer itself is the same
			// either way.
			e.Graphics.InterpolationMode = btn_Smooth.Checked ? InterpolationMode.Bilinear : InterpolationMode.NearestNeighbor;
			if (bmp_buf == null)
				return;
			// The buffer is drawn at its zoomed size, and the grid covers only that area, not the
			// whole box.
			e.Graphics.DrawImage(bmp_buf, 0, 0, bmp_buf.Width * zoom, bmp_buf.Height * zoom);

			if (btn_Grid.Checked)
				Module1.DrawGrid(e.Graphics, bmp_buf.Width * zoom, bmp_buf.Height * zoom, cw, ch);

			// the selection rectangle
			if (map->SelW > 0 && map->SelH > 0)
			{
				using (Pen pen_sel = new Pen(Color.White))
				{
					pen_sel.DashStyle = DashStyle.Dot;
					// Selection cells are moved into view space by subtracting the scroll, and the
					// -1 keeps the right and bottom edges inside the last cell.
					e.Graphics.DrawRectangle(pen_sel, ((int)map->SelX - scb_ScrollX.Value) * cw, ((int)map->SelY - scb_ScrollY.Value) * ch,
						(int)map->SelW * cw - 1, (int)map->SelH * ch - 1);
				}
			}
		}
	}
}
