/*
 * Lists the project's characters as a grid of cells, each 8 pixels times the zoom. MakeBitmap asks
 * Module1.RenderItems for a bitmap holding as many columns and rows as fit, starting at the scroll
 * row, and Paint stretches it by the zoom and can overlay a dashed grid. The zoom, scroll, resize
 * and toggle handlers rebuild that bitmap and repaint, while UpdateForm keeps the scroll range,
 * quantity box and data size in step with the project. Clicks select characters in the shared
 * project and set its redraw flags, and Enter in the quantity box resizes the character array.
 */
namespace CharPad;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

public unsafe partial class FormCharset : Form
{
	/// <summary>
	/// Points at project data shared with other windows. It is passed on to Module1.RenderItems and
	/// never freed here.
	/// </summary>
	private unsafe C64_CharProject* prj;

	/// <summary>
	/// Owned by the form: each MakeBitmap disposes the previous one before replacing it, and
	/// ReleaseResources disposes the last one.
	/// </summary>
	private Bitmap bmp_buf;

	/// <summary>
	/// Kept between 2 and 10 by the zoom buttons; ResetForm sets it to 2.
	/// </summary>
	private int zoom;

	private bool data_modified;

	private bool selection_modified;

	private ToolStrip toolStrip1;

	private ToolStripSeparator toolStripSeparator2;

	private StatusStrip statusStrip1;

	private ToolStripStatusLabel toolStripStatusLabel1;

	private ToolStripStatusLabel toolStripStatusLabel2;

	private PictureBox pbx_Chars;

	private VScrollBar scb_Scroll;

	private ToolStripButton btn_Shades;

	private ToolStripButton btn_Grid;

	private ToolStripButton btn_Smooth;

	private ToolStripButton btn_ZoomOut;

	private ToolStripButton btn_ZoomIn;

	private ToolStripLabel tslbl_Quantity;

	private ToolStripTextBox tstbx_Quantity;

	private System.ComponentModel.Container components;

	public unsafe FormCharset(Form Parent, C64_CharProject* project)
	{
		bool completed = false;
		try
		{
			this.AutoScaleMode = AutoScaleMode.None;
			this.InitializeComponent();
			this.prj = project;
			// ResetForm must run first, because it sets zoom to 2 and MakeBitmap and UpdateForm
			// divide by zoom * 8, which is zero until then.
			this.ResetForm();
			this.MakeBitmap();
			this.UpdateForm();
			completed = true;
		}
		finally
		{
			if (!completed)
			{
				base.Dispose(true);
			}
		}
	}

	private unsafe void ReleaseResources()
	{
		if (this.components != null)
		{
			this.components.Dispose();
		}

		if (this.bmp_buf != null)
		{
			this.bmp_buf.Dispose();
		}
	}

	protected unsafe void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCharset));
		this.pbx_Chars = new PictureBox();
		this.statusStrip1 = new StatusStrip();
		this.toolStripStatusLabel1 = new ToolStripStatusLabel();
		this.toolStripStatusLabel2 = new ToolStripStatusLabel();
		this.scb_Scroll = new VScrollBar();
		this.toolStrip1 = new ToolStrip();
		this.btn_Shades = new ToolStripButton();
		this.btn_Grid = new ToolStripButton();
		this.btn_Smooth = new ToolStripButton();
		this.btn_ZoomOut = new ToolStripButton();
		this.btn_ZoomIn = new ToolStripButton();
		this.toolStripSeparator2 = new ToolStripSeparator();
		this.tslbl_Quantity = new ToolStripLabel();
		this.tstbx_Quantity = new ToolStripTextBox();
		((System.ComponentModel.ISupportInitialize)this.pbx_Chars).BeginInit();
		this.statusStrip1.SuspendLayout();
		this.toolStrip1.SuspendLayout();
		this.SuspendLayout();
		this.pbx_Chars.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.pbx_Chars.BackColor = SystemColors.ControlDarkDark;
		this.pbx_Chars.Location = new System.Drawing.Point(4, 28);
		this.pbx_Chars.Name = "pbx_Chars";
		this.pbx_Chars.Size = new System.Drawing.Size(320, 240);
		this.pbx_Chars.TabIndex = 6;
		this.pbx_Chars.TabStop = false;
		this.pbx_Chars.MouseLeave += this.pbx_Chars_MouseLeave;
		this.pbx_Chars.MouseMove += this.pbx_Chars_MouseMove;
		this.pbx_Chars.MouseDown += this.pbx_Chars_MouseDown;
		this.pbx_Chars.Paint += this.pbx_Chars_Paint;
		this.statusStrip1.GripStyle = ToolStripGripStyle.Visible;
		this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripStatusLabel2 });
		this.statusStrip1.Location = new System.Drawing.Point(0, 275);
		this.statusStrip1.Name = "statusStrip1";
		this.statusStrip1.Size = new System.Drawing.Size(343, 22);
		this.statusStrip1.TabIndex = 14;
		this.statusStrip1.Text = "statusStrip1";
		this.toolStripStatusLabel1.DisplayStyle = ToolStripItemDisplayStyle.Text;
		this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
		this.toolStripStatusLabel1.Size = new System.Drawing.Size(164, 17);
		this.toolStripStatusLabel1.Spring = true;
		this.toolStripStatusLabel1.Text = "Ready";
		this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.toolStripStatusLabel2.DisplayStyle = ToolStripItemDisplayStyle.Text;
		this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
		this.toolStripStatusLabel2.Size = new System.Drawing.Size(164, 17);
		this.toolStripStatusLabel2.Spring = true;
		this.toolStripStatusLabel2.Text = "Data Size: 0 Bytes";
		this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.scb_Scroll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
		this.scb_Scroll.LargeChange = 1;
		this.scb_Scroll.Location = new System.Drawing.Point(324, 28);
		this.scb_Scroll.Name = "scb_Scroll";
		this.scb_Scroll.Size = new System.Drawing.Size(16, 240);
		this.scb_Scroll.TabIndex = 17;
		this.scb_Scroll.ValueChanged += this.scb_Scroll_ValueChanged;
		this.toolStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
		this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.btn_Shades, this.btn_Grid, this.btn_Smooth, this.btn_ZoomOut, this.btn_ZoomIn,
			this.toolStripSeparator2, this.tslbl_Quantity, this.tstbx_Quantity });
		this.toolStrip1.Location = new System.Drawing.Point(0, 0);
		this.toolStrip1.Name = "toolStrip1";
		this.toolStrip1.Size = new System.Drawing.Size(343, 25);
		this.toolStrip1.TabIndex = 18;
		this.toolStrip1.Text = "toolStrip1";
		this.btn_Shades.DisplayStyle = ToolStripItemDisplayStyle.Image;
		this.btn_Shades.Image = ((System.Drawing.Image)(resources.GetObject("btn_Shades.Image")));
		this.btn_Shades.ImageTransparentColor = System.Drawing.Color.Silver;
		this.btn_Shades.Name = "btn_Shades";
		this.btn_Shades.Size = new System.Drawing.Size(23, 22);
		this.btn_Shades.Text = "Material Vision (On/Off)";
		this.btn_Shades.Click += this.btn_Shades_Click;
		this.btn_Grid.Checked = true;
		this.btn_Grid.CheckState = CheckState.Checked;
		this.btn_Grid.DisplayStyle = ToolStripItemDisplayStyle.Image;
		this.btn_Grid.Image = ((System.Drawing.Image)(resources.GetObject("btn_Grid.Image")));
		this.btn_Grid.ImageTransparentColor = System.Drawing.Color.Silver;
		this.btn_Grid.Name = "btn_Grid";
		this.btn_Grid.Size = new System.Drawing.Size(23, 22);
		this.btn_Grid.Text = "Grid (On/Off)";
		this.btn_Grid.Click += this.btn_Grid_Click;
		this.btn_Smooth.DisplayStyle = ToolStripItemDisplayStyle.Image;
		this.btn_Smooth.Image = ((System.Drawing.Image)(resources.GetObject("btn_Smooth.Image")));
		this.btn_Smooth.ImageTransparentColor = System.Drawing.Color.Silver;
		this.btn_Smooth.Name = "btn_Smooth";
		this.btn_Smooth.Size = new System.Drawing.Size(23, 22);
		this.btn_Smooth.Text = "Smoothing (On/Off)";
		this.btn_Smooth.Click += this.btn_Smooth_Click;
		this.btn_ZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
		this.btn_ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btn_ZoomOut.Image")));
		this.btn_ZoomOut.ImageTransparentColor = System.Drawing.Color.Silver;
		this.btn_ZoomOut.Name = "btn_ZoomOut";
		this.btn_ZoomOut.Size = new System.Drawing.Size(23, 22);
		this.btn_ZoomOut.Text = "Zoom Out";
		this.btn_ZoomOut.Click += this.btn_ZoomOut_Click;
		this.btn_ZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
		this.btn_ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btn_ZoomIn.Image")));
		this.btn_ZoomIn.ImageTransparentColor = System.Drawing.Color.Silver;
		this.btn_ZoomIn.Name = "btn_ZoomIn";
		this.btn_ZoomIn.Size = new System.Drawing.Size(23, 22);
		this.btn_ZoomIn.Text = "Zoom In";
		this.btn_ZoomIn.Click += this.btn_ZoomIn_Click;
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
		this.tslbl_Quantity.Name = "tslbl_Quantity";
		this.tslbl_Quantity.Size = new System.Drawing.Size(49, 22);
		this.tslbl_Quantity.Text = "Quantity";
		this.tstbx_Quantity.CausesValidation = false;
		this.tstbx_Quantity.MaxLength = 5;
		this.tstbx_Quantity.Name = "tstbx_Quantity";
		this.tstbx_Quantity.Size = new System.Drawing.Size(50, 25);
		this.tstbx_Quantity.Text = "256";
		this.tstbx_Quantity.KeyPress += this.tstbx_Quantity_KeyPress;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(343, 297);
		this.Controls.Add(this.toolStrip1);
		this.Controls.Add(this.scb_Scroll);
		this.Controls.Add(this.statusStrip1);
		this.Controls.Add(this.pbx_Chars);
		this.DoubleBuffered = true;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(128, 128);
		this.Name = "FormCharset";
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.Manual;
		this.Text = "Character Set";
		this.ClientSizeChanged += this.FormCharset_ClientSizeChanged;
		this.FormClosing += this.FormCharset_FormClosing;
		((System.ComponentModel.ISupportInitialize)this.pbx_Chars).EndInit();
		this.statusStrip1.ResumeLayout(false);
		this.statusStrip1.PerformLayout();
		this.toolStrip1.ResumeLayout(false);
		this.toolStrip1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	private void FormCharset_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (e.CloseReason == CloseReason.UserClosing)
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

	public unsafe void ResetForm()
	{
		this.scb_Scroll.Value = 0;
		this.btn_Grid.Checked = true;
		this.btn_Shades.Checked = false;
		this.zoom = 2;
		this.UpdateForm();
	}

	private unsafe void pbx_Chars_Paint(object? sender, PaintEventArgs e)
	{
		int i;
		int j;
		int blocksize;
		Pen pen_grid = null;
		int B_Num_V;
		// Rows are rounded up so a partly visible last row is still rendered, for example 240 / 56
		// = 4 remainder 16 gives 5 rows at zoom 7; columns are not, so a partial column stays
		// empty.
		blocksize = this.zoom * 8;
		int B_Num_H = this.pbx_Chars.Width / blocksize;
		B_Num_V = this.pbx_Chars.Height / blocksize;
		if (this.pbx_Chars.Height % blocksize != 0)
			B_Num_V = B_Num_V + 1;
		pen_grid = new Pen(Color.FromArgb(-13421773));
		e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
		// SourceCopy with nearest-neighbour scaling keeps the enlarged pixels hard-edged unless
		// Smooth is on.
		e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
		e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
		e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
		if (this.btn_Smooth.Checked)
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
		else
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
		if (this.bmp_buf != null)
		{
			// The bitmap is stretched by zoom, which matches the zoom * 8 spacing of the grid
			// lines below.
			e.Graphics.DrawImage(this.bmp_buf, 0, 0, this.bmp_buf.Width * this.zoom, this.bmp_buf.Height * this.zoom);
		}

		if (this.btn_Grid.Checked)
		{
			pen_grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			// Grid lines stop at the last whole column, where the stretched bitmap ends.
			for (i = 0; i < B_Num_H * blocksize; i = i + blocksize)
			{
				e.Graphics.DrawLine(pen_grid, i, 0, i, B_Num_V * blocksize);
			}

			for (j = 0; j < B_Num_V * blocksize; j = j + blocksize)
			{
				e.Graphics.DrawLine(pen_grid, 0, j, B_Num_H * blocksize, j);
			}
		}

		pen_grid.Dispose();
	}

	public unsafe void MakeBitmap()
	{
		int B_Num_V;
		bool chars;
		int blocksize;
		bool shades;
		int B_Num_H, skip;
		blocksize = this.zoom * 8;
		skip = this.scb_Scroll.Value;
		B_Num_H = this.pbx_Chars.Width / blocksize;
		B_Num_V = this.pbx_Chars.Height / blocksize;
		if (this.pbx_Chars.Height % blocksize != 0)
			B_Num_V = B_Num_V + 1;
		if (this.bmp_buf != null)
		{
			this.bmp_buf.Dispose();
		}

		// Grid lines come from Paint.
		chars = true;
		if (this.btn_Shades.Checked)
			shades = true;
		else
		{
			shades = false;
		}

		// skip is the scroll value, used as the number of character rows scrolled past.
		this.bmp_buf = Module1.RenderItems(this.prj, B_Num_H, B_Num_V, skip, chars, shades);
	}

	/// <summary>
	/// The character under a point of the box, or -1 past the whole columns or the quantity.
	/// </summary>
	private unsafe int CharAt(int x, int y)
	{
		int blocksize = this.zoom * 8;
		int B_Num_H = this.pbx_Chars.Width / blocksize;
		// Pixels right of the last whole column show no character, so they map to -1.
		if (x < 0 || y < 0 || x / blocksize >= B_Num_H)
			return -1;
		// With zoom 2 and a 320 pixel box there are 20 columns; at scroll 3 the point (40, 20)
		// gives (3 + 1) * 20 + 2 = 82.
		int n = (this.scb_Scroll.Value + y / blocksize) * B_Num_H + x / blocksize;
		return n < this.prj->CharArray->Quantity ? n : -1;
	}

	/// <summary>
	/// Selects the character under the pointer; with Shift, the selection runs from the first
	/// selected character to it.
	/// </summary>
	private unsafe void pbx_Chars_MouseDown(object? sender, MouseEventArgs e)
	{
		int n = this.CharAt(e.X, e.Y);
		if (n < 0 || e.Button != MouseButtons.Left)
			return;
		// Without Shift both ends move to n; with Shift, Selected stays as the anchor and only
		// SelEnd follows the click.
		if ((Control.ModifierKeys & Keys.Shift) == 0)
			this.prj->CharArray->Selected = (uint)n;
		this.prj->CharArray->SelEnd = (uint)n;
		this.prj->ReRenderChars = 1;
		this.prj->RedrawAll = 1;
	}

	private unsafe void pbx_Chars_MouseMove(object? sender, MouseEventArgs e)
	{
		int n = this.CharAt(e.X, e.Y);
		this.toolStripStatusLabel1.Text = n < 0 ? "Ready" : "Char : " + n;
	}

	/// <summary>
	/// Enter applies a quantity of 1 to 8192; other input leaves the project unchanged.
	/// </summary>
	private unsafe void tstbx_Quantity_KeyPress(object? sender, KeyPressEventArgs e)
	{
		// 13 is the carriage return that Enter produces.
		if (e.KeyChar != 13)
			return;
		int q;
		// The upper bound is exclusive, so 8192 is the largest quantity accepted.
		if (int.TryParse(this.tstbx_Quantity.Text, out q) && q > 0 && q < 8193)
		{
			Module1.CharArray_SetCharacterQuantity(this.prj->CharArray, q);
			Module1.CharProject_InitRuntime(this.prj);
			Module1.CharProject_DataChanged(this.prj);
			this.prj->ReRenderChars = 1;
			this.prj->ReRenderTiles = 1;
			this.prj->ReRenderMap = 1;
			this.prj->RedrawAll = 1;
		}

		// This runs on rejected input too, putting the box text back to the project's current
		// quantity.
		this.UpdateForm();
	}

	private unsafe void pbx_Chars_MouseLeave(object? sender, EventArgs e)
	{
		this.toolStripStatusLabel1.Text = "Ready";
	}

	/// <summary>
	/// A new size changes how many columns and rows fit, so the bitmap and the scroll range are
	/// rebuilt.
	/// </summary>
	private unsafe void FormCharset_ClientSizeChanged(object? sender, EventArgs e)
	{
		this.MakeBitmap();
		this.pbx_Chars.Refresh();
		this.UpdateForm();
	}

	private unsafe void scb_Scroll_ValueChanged(object? sender, EventArgs e)
	{
		this.MakeBitmap();
		this.pbx_Chars.Refresh();
	}

	private unsafe void btn_Grid_Click(object? sender, EventArgs e)
	{
		if (this.btn_Grid.Checked)
		{
			this.btn_Grid.Checked = false;
		}
		else
		{
			this.btn_Grid.Checked = true;
		}

		this.MakeBitmap();
		this.pbx_Chars.Refresh();
	}

	private unsafe void btn_ZoomOut_Click(object? sender, EventArgs e)
	{
		// Zoom never goes below 2 here.
		this.zoom = this.zoom - 1;
		if (this.zoom < 2)
		{
			this.zoom = 2;
		}

		this.MakeBitmap();
		this.pbx_Chars.Refresh();
		this.UpdateForm();
	}

	private unsafe void btn_ZoomIn_Click(object? sender, EventArgs e)
	{
		this.zoom = this.zoom + 1;
		if (this.zoom > 10)
		{
			this.zoom = 10;
		}

		this.MakeBitmap();
		this.pbx_Chars.Refresh();
		this.UpdateForm();
	}

	private unsafe void btn_Smooth_Click(object? sender, EventArgs e)
	{
		if (this.btn_Smooth.Checked)
		{
			this.btn_Smooth.Checked = false;
		}
		else
		{
			this.btn_Smooth.Checked = true;
		}

		this.MakeBitmap();
		this.pbx_Chars.Refresh();
	}

	private unsafe void btn_Shades_Click(object? sender, EventArgs e)
	{
		if (this.btn_Shades.Checked)
		{
			this.btn_Shades.Checked = false;
		}
		else
		{
			this.btn_Shades.Checked = true;
		}

		this.MakeBitmap();
		this.pbx_Chars.Refresh();
	}

	/// <summary>
	/// Sets the scroll range, quantity box and data size from the project and repaints.
	/// </summary>
	public unsafe void UpdateForm()
	{
		int blocksize = this.zoom * 8;
		// The Max keeps the division safe when the box is narrower than one cell.
		int B_Num_H = Math.Max(1, this.pbx_Chars.Width / blocksize);
		int rows = ((int)this.prj->CharArray->Quantity + B_Num_H - 1) / B_Num_H;
		// With 256 characters at zoom 3, 13 columns give 20 rows and 10 fit, so the maximum is 10;
		// with LargeChange set to 1 the bar can actually reach that value.
		this.scb_Scroll.Maximum = Math.Max(0, rows - this.pbx_Chars.Height / blocksize);
		this.tstbx_Quantity.Text = this.prj->CharArray->Quantity.ToString();
		// Eight bytes per character, so 256 characters show 2048 bytes.
		this.toolStripStatusLabel2.Text = "Data Size: " + this.prj->CharArray->Quantity * 8 + " Bytes";
		this.pbx_Chars.Refresh();
	}

	/// <summary>
	/// Disposing also frees the render bitmap through ReleaseResources, and base.Dispose still runs
	/// if that throws.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				this.ReleaseResources();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}
}
