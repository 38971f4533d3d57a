/*
 * Shows the project's selected character enlarged as an 8 by 8 grid in a small fixed tool window,
 * and lets the left mouse button paint it with a one- or two-pixel pen or flood fill it. Pointer
 * events turn box coordinates into a pixel cell, hand it to Module1 routines with the shared
 * project pointer, and set the project's re-render flags so other windows redraw. Releasing the
 * button calls Module1.CharProject_DataChanged and sets ResetStates as well. The three tool
 * buttons act as one radio group, and a user close only hides the window.
 */
namespace CharPad;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

public unsafe partial class FormCharEdit : Form
{
	/// <summary>
	/// Dereferenced on every paint and mouse event, so the project it points at must outlive this
	/// form.
	/// </summary>
	private unsafe C64_CharProject* prj;

	private ToolStrip toolStrip1;

	private StatusStrip statusStrip1;

	private ToolStripStatusLabel toolStripStatusLabel1;

	private PictureBox pbx_Edit;

	private ToolStripButton btn_Pen1;

	private ToolStripButton btn_Pen2;

	private ToolStripButton btn_Flood;

	private System.ComponentModel.Container components;

	public unsafe FormCharEdit(Form Parent, C64_CharProject* project)
	{
		// If InitializeComponent throws, the finally block disposes the half-built form before the
		// exception carries on.
		bool completed = false;
		try
		{
			this.AutoScaleMode = AutoScaleMode.None;
			this.InitializeComponent();
			this.prj = project;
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
	}

	protected unsafe void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCharEdit));
		this.toolStrip1 = new ToolStrip();
		this.btn_Pen1 = new ToolStripButton();
		this.btn_Pen2 = new ToolStripButton();
		this.btn_Flood = new ToolStripButton();
		this.pbx_Edit = new PictureBox();
		this.statusStrip1 = new StatusStrip();
		this.toolStripStatusLabel1 = new ToolStripStatusLabel();
		this.toolStrip1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.pbx_Edit).BeginInit();
		this.statusStrip1.SuspendLayout();
		this.SuspendLayout();
		this.toolStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
		this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btn_Pen1, this.btn_Pen2, this.btn_Flood });
		this.toolStrip1.Location = new System.Drawing.Point(0, 0);
		this.toolStrip1.Name = "toolStrip1";
		this.toolStrip1.Size = new System.Drawing.Size(136, 25);
		this.toolStrip1.TabIndex = 22;
		this.toolStrip1.Text = "toolStrip";
		this.btn_Pen1.Checked = true;
		this.btn_Pen1.CheckState = CheckState.Checked;
		this.btn_Pen1.DisplayStyle = ToolStripItemDisplayStyle.Image;
		this.btn_Pen1.Image = ((System.Drawing.Image)(resources.GetObject("btn_Pen1.Image")));
		this.btn_Pen1.ImageTransparentColor = System.Drawing.Color.Silver;
		this.btn_Pen1.Name = "btn_Pen1";
		this.btn_Pen1.Size = new System.Drawing.Size(23, 22);
		this.btn_Pen1.Text = "Pen Tool : Size 1";
		this.btn_Pen1.Click += this.btn_Pen1_Click;
		this.btn_Pen2.DisplayStyle = ToolStripItemDisplayStyle.Image;
		this.btn_Pen2.Image = ((System.Drawing.Image)(resources.GetObject("btn_Pen2.Image")));
		this.btn_Pen2.ImageTransparentColor = System.Drawing.Color.Silver;
		this.btn_Pen2.Name = "btn_Pen2";
		this.btn_Pen2.Size = new System.Drawing.Size(23, 22);
		this.btn_Pen2.Text = "Pen Tool : Size 2";
		this.btn_Pen2.Click += this.btn_Pen2_Click;
		this.btn_Flood.DisplayStyle = ToolStripItemDisplayStyle.Image;
		this.btn_Flood.Image = ((System.Drawing.Image)(resources.GetObject("btn_Flood.Image")));
		this.btn_Flood.ImageTransparentColor = System.Drawing.Color.Silver;
		this.btn_Flood.Name = "btn_Flood";
		this.btn_Flood.Size = new System.Drawing.Size(23, 22);
		this.btn_Flood.Text = "Flood Fill Tool";
		this.btn_Flood.Click += this.btn_Flood_Click;
		this.pbx_Edit.BackColor = SystemColors.ControlDarkDark;
		this.pbx_Edit.Cursor = Cursors.Default;
		this.pbx_Edit.Location = new System.Drawing.Point(4, 28);
		this.pbx_Edit.Name = "pbx_Edit";
		this.pbx_Edit.Size = new System.Drawing.Size(128, 128);
		this.pbx_Edit.TabIndex = 23;
		this.pbx_Edit.TabStop = false;
		this.pbx_Edit.MouseLeave += this.pbx_Edit_MouseLeave;
		this.pbx_Edit.MouseMove += this.pbx_Edit_MouseMove;
		this.pbx_Edit.MouseDown += this.pbx_Edit_MouseDown;
		this.pbx_Edit.Paint += this.pbx_Edit_Paint;
		this.pbx_Edit.MouseUp += this.pbx_Edit_MouseUp;
		this.statusStrip1.GripStyle = ToolStripGripStyle.Visible;
		this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1 });
		this.statusStrip1.Location = new System.Drawing.Point(0, 163);
		this.statusStrip1.Name = "statusStrip1";
		this.statusStrip1.Size = new System.Drawing.Size(136, 22);
		this.statusStrip1.SizingGrip = false;
		this.statusStrip1.TabIndex = 27;
		this.statusStrip1.Text = "statusStrip1";
		this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
		this.toolStripStatusLabel1.Size = new System.Drawing.Size(38, 17);
		this.toolStripStatusLabel1.Text = "Ready";
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(136, 185);
		this.Controls.Add(this.statusStrip1);
		this.Controls.Add(this.pbx_Edit);
		this.Controls.Add(this.toolStrip1);
		this.DoubleBuffered = true;
		this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FormCharEdit";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.Manual;
		this.Text = "Char Editor";
		this.FormClosing += this.FormCharEdit_FormClosing;
		this.toolStrip1.ResumeLayout(false);
		this.toolStrip1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.pbx_Edit).EndInit();
		this.statusStrip1.ResumeLayout(false);
		this.statusStrip1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	private void FormCharEdit_FormClosing(object sender, FormClosingEventArgs e)
	{
		// A user close is cancelled and the window hidden, so the form object and its chosen tool
		// survive and it can be shown again; any other close reason lets it close.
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

	private unsafe void pbx_Edit_MouseUp(object? sender, MouseEventArgs e)
	{
		// Runs once per stroke, on release. After the Module1 call, the project is flagged for the
		// other windows to update.
		Module1.CharProject_DataChanged(this.prj);
		this.prj->ResetStates = 1;
		this.prj->ReRenderChars = 1;
		this.prj->ReRenderTiles = 1;
		this.prj->ReRenderMap = 1;
	}

	private unsafe void pbx_Edit_MouseDown(object? sender, MouseEventArgs e)
	{
		this.EditPixel(e, true);
	}

	private unsafe void pbx_Edit_MouseMove(object? sender, MouseEventArgs e)
	{
		this.EditPixel(e, false);
	}

	/// <summary>
	/// Shows the pixel under the pointer and, while the left button is held, paints it with the
	/// pen (the flood fill only on the press). The mouse-up records the stroke.
	/// </summary>
	private unsafe void EditPixel(MouseEventArgs e, bool press)
	{
		uint chr = this.prj->CharArray->Selected;
		// Multi-colour handling needs both the project mode and a cell colour of 8 or more.
		bool multi = this.prj->MulticolourMode != 0 && Module1.CellColour(this.prj, chr, -1) >= 8;
		// Cell size is the box size over 8: with the 128 pixel box, e.X = 70 gives 70 / 16 = 4.
		int x = e.X / (this.pbx_Edit.Width / 8);
		int y = e.Y / (this.pbx_Edit.Height / 8);
		// Negative coordinates are tested on e rather than x because integer division truncates
		// toward zero, so e.X = -5 would still give x = 0.
		if (e.X < 0 || e.Y < 0 || x > 7 || y > 7)
			return;
		// A multi-colour cell reports the wide-pixel column, so x = 5 shows as 2.
		this.toolStripStatusLabel1.Text = "Pixel : " + (multi ? x / 2 : x) + ", " + y;
		// The pen paints on the press and on every move with the button held, while the flood fill
		// runs only on the press so a drag does not refill it repeatedly.
		if (e.Button != MouseButtons.Left || (this.btn_Flood.Checked && !press))
			return;
		// The selected character is narrowed to a ushort and passed by address to the grid
		// routines.
		ushort cell = (ushort)chr;
		if (this.btn_Flood.Checked)
			Module1.CharGrid_FloodFill(this.prj, &cell, 1, 1, -1, x, y, this.prj->pen);
		else
			Module1.CharGrid_PaintPixel(this.prj, &cell, 1, 1, -1, x, y, this.prj->pen, this.btn_Pen2.Checked ? 2 : 1);
		this.prj->ReRenderChars = 1;
		this.prj->ReRenderTiles = 1;
		this.prj->ReRenderMap = 1;
		this.pbx_Edit.Refresh();
	}

	private unsafe void pbx_Edit_MouseLeave(object? sender, EventArgs e)
	{
		this.toolStripStatusLabel1.Text = "Ready";
	}

	/// <summary>
	/// Each tool button checks itself and unchecks the other two.
	/// </summary>
	private unsafe void btn_Pen1_Click(object? sender, EventArgs e)
	{
		this.btn_Pen1.Checked = true;
		this.btn_Pen2.Checked = false;
		this.btn_Flood.Checked = false;
	}

	private unsafe void btn_Pen2_Click(object? sender, EventArgs e)
	{
		this.btn_Pen1.Checked = false;
		this.btn_Pen2.Checked = true;
		this.btn_Flood.Checked = false;
	}

	private unsafe void btn_Flood_Click(object? sender, EventArgs e)
	{
		this.btn_Pen1.Checked = false;
		this.btn_Pen2.Checked = false;
		this.btn_Flood.Checked = true;
	}

	/// <summary>
	/// Draws the selected character enlarged in its colours, with a pixel grid (two pixels wide
	/// in a multi-colour cell).
	/// </summary>
	private unsafe void pbx_Edit_Paint(object? sender, PaintEventArgs e)
	{
		uint chr = this.prj->CharArray->Selected;
		int col = Module1.CellColour(this.prj, chr, -1);
		int pw = this.pbx_Edit.Width / 8;
		int ph = this.pbx_Edit.Height / 8;
		// In a multi-colour cell the vertical grid lines are drawn every second pixel, giving the
		// wider cells.
		int step = this.prj->MulticolourMode != 0 && col >= 8 ? 2 : 1;
		for (int y = 0; y < 8; y++)
			for (int x = 0; x < 8; x++)
			{
				// One brush per pixel, disposed at once; the colour is the ARGB value returned by
				// Module1.PixelColour.
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(Module1.PixelColour(this.prj, chr, x, y, col, false))))
					e.Graphics.FillRectangle(brush, x * pw, y * ph, pw, ph);
			}

		using (Pen pen_grid = new Pen(Color.FromArgb(-13421773)))
		{
			for (int x = 0; x < 8; x = x + step)
				e.Graphics.DrawLine(pen_grid, x * pw, 0, x * pw, 8 * ph);
			for (int y = 0; y < 8; y++)
				e.Graphics.DrawLine(pen_grid, 0, y * ph, 8 * pw, y * ph);
		}
	}

	/// <summary>
	/// Managed resources are released only when disposing, and the finally block makes sure
	/// base.Dispose runs even if releasing them throws.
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
