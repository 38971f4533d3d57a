namespace CharPad
{
	partial class FormMap
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();

				if (bmp_buf != null)
					bmp_buf.Dispose();
			}

			base.Dispose(disposing);
		}

		protected void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = null;

			resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMap));
			this.pbx_Map = new System.Windows.Forms.PictureBox();
			this.scb_ScrollX = new System.Windows.Forms.HScrollBar();
			this.scb_ScrollY = new System.Windows.Forms.VScrollBar();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btn_Select = new System.Windows.Forms.ToolStripButton();
			this.btn_Pen1 = new System.Windows.Forms.ToolStripButton();
			this.btn_Pen2 = new System.Windows.Forms.ToolStripButton();
			this.btn_Flood = new System.Windows.Forms.ToolStripButton();
			this.btn_Dropper = new System.Windows.Forms.ToolStripButton();
			this.btn_Pan = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btn_Shades = new System.Windows.Forms.ToolStripButton();
			this.btn_Grid = new System.Windows.Forms.ToolStripButton();
			this.btn_Smooth = new System.Windows.Forms.ToolStripButton();
			this.btn_4025 = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomOut = new System.Windows.Forms.ToolStripButton();
			this.btn_ZoomIn = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tslbl_Width = new System.Windows.Forms.ToolStripLabel();
			this.tstbx_Width = new System.Windows.Forms.ToolStripTextBox();
			this.tslbl_Height = new System.Windows.Forms.ToolStripLabel();
			this.tstbx_Height = new System.Windows.Forms.ToolStripTextBox();
			((System.ComponentModel.ISupportInitialize)(this.pbx_Map)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// pbx_Map
			this.pbx_Map.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pbx_Map.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.pbx_Map.Cursor = System.Windows.Forms.Cursors.Default;
			this.pbx_Map.Location = new System.Drawing.Point(4, 28);
			this.pbx_Map.Margin = new System.Windows.Forms.Padding(0);
			this.pbx_Map.Name = "pbx_Map";
			this.pbx_Map.Size = new System.Drawing.Size(640, 400);
			this.pbx_Map.TabIndex = 0;
			this.pbx_Map.TabStop = false;
			this.pbx_Map.MouseLeave += new System.EventHandler(this.pbx_Map_MouseLeave);
			this.pbx_Map.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbx_Map_MouseMove);
			this.pbx_Map.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbx_Map_MouseDown);
			this.pbx_Map.Paint += new System.Windows.Forms.PaintEventHandler(this.pbx_Map_Paint);
			this.pbx_Map.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbx_Map_MouseUp);
			// scb_ScrollX
			this.scb_ScrollX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.scb_ScrollX.LargeChange = 1;
			this.scb_ScrollX.Location = new System.Drawing.Point(4, 428);
			this.scb_ScrollX.Maximum = 10;
			this.scb_ScrollX.Name = "scb_ScrollX";
			this.scb_ScrollX.Size = new System.Drawing.Size(640, 16);
			this.scb_ScrollX.TabIndex = 2;
			this.scb_ScrollX.ValueChanged += new System.EventHandler(this.scb_ScrollX_ValueChanged);
			// scb_ScrollY
			this.scb_ScrollY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.scb_ScrollY.LargeChange = 1;
			this.scb_ScrollY.Location = new System.Drawing.Point(644, 28);
			this.scb_ScrollY.Maximum = 10;
			this.scb_ScrollY.Name = "scb_ScrollY";
			this.scb_ScrollY.Size = new System.Drawing.Size(16, 400);
			this.scb_ScrollY.TabIndex = 3;
			this.scb_ScrollY.ValueChanged += new System.EventHandler(this.scb_ScrollY_ValueChanged);
			// statusStrip1
			this.statusStrip1.AllowMerge = false;
			this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1,
			this.toolStripStatusLabel2});
			this.statusStrip1.Location = new System.Drawing.Point(0, 452);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(664, 22);
			this.statusStrip1.TabIndex = 4;
			this.statusStrip1.Text = "statusStrip1";
			// toolStripStatusLabel1
			this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(554, 17);
			this.toolStripStatusLabel1.Spring = true;
			this.toolStripStatusLabel1.Text = "Ready";
			this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripStatusLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(95, 17);
			this.toolStripStatusLabel2.Text = "Data Size: 0 Bytes";
			this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// toolStrip1
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btn_Select,
			this.btn_Pen1,
			this.btn_Pen2,
			this.btn_Flood,
			this.btn_Dropper,
			this.btn_Pan,
			this.toolStripSeparator1,
			this.btn_Shades,
			this.btn_Grid,
			this.btn_Smooth,
			this.btn_4025,
			this.btn_ZoomOut,
			this.btn_ZoomIn,
			this.toolStripSeparator2,
			this.tslbl_Width,
			this.tstbx_Width,
			this.tslbl_Height,
			this.tstbx_Height});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(664, 25);
			this.toolStrip1.TabIndex = 11;
			this.toolStrip1.Text = "toolStrip";
			// btn_Select
			this.btn_Select.Checked = true;
			this.btn_Select.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btn_Select.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Select.Image = ((System.Drawing.Image)(resources.GetObject("btn_Select.Image")));
			this.btn_Select.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Select.Name = "btn_Select";
			this.btn_Select.Size = new System.Drawing.Size(23, 22);
			this.btn_Select.Text = "Selection Tool";
			this.btn_Select.Click += new System.EventHandler(this.btn_Select_Click);
			// btn_Pen1
			this.btn_Pen1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Pen1.Image = ((System.Drawing.Image)(resources.GetObject("btn_Pen1.Image")));
			this.btn_Pen1.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Pen1.Name = "btn_Pen1";
			this.btn_Pen1.Size = new System.Drawing.Size(23, 22);
			this.btn_Pen1.Text = "Pen Tool : Size 1";
			this.btn_Pen1.Click += new System.EventHandler(this.btn_Pen1_Click);
			// btn_Pen2
			this.btn_Pen2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Pen2.Image = ((System.Drawing.Image)(resources.GetObject("btn_Pen2.Image")));
			this.btn_Pen2.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Pen2.Name = "btn_Pen2";
			this.btn_Pen2.Size = new System.Drawing.Size(23, 22);
			this.btn_Pen2.Text = "Pen Tool : Size 2";
			this.btn_Pen2.Click += new System.EventHandler(this.btn_Pen2_Click);
			// btn_Flood
			this.btn_Flood.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Flood.Image = ((System.Drawing.Image)(resources.GetObject("btn_Flood.Image")));
			this.btn_Flood.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Flood.Name = "btn_Flood";
			this.btn_Flood.Size = new System.Drawing.Size(23, 22);
			this.btn_Flood.Text = "Flood Fill Tool";
			this.btn_Flood.Click += new System.EventHandler(this.btn_Flood_Click);
			// btn_Dropper
			this.btn_Dropper.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Dropper.Image = ((System.Drawing.Image)(resources.GetObject("btn_Dropper.Image")));
			this.btn_Dropper.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Dropper.Name = "btn_Dropper";
			this.btn_Dropper.Size = new System.Drawing.Size(23, 22);
			this.btn_Dropper.Text = "Eye Dropper Tool";
			this.btn_Dropper.Click += new System.EventHandler(this.btn_Dropper_Click);
			// btn_Pan
			this.btn_Pan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Pan.Image = ((System.Drawing.Image)(resources.GetObject("btn_Pan.Image")));
			this.btn_Pan.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Pan.Name = "btn_Pan";
			this.btn_Pan.Size = new System.Drawing.Size(23, 22);
			this.btn_Pan.Text = "Pan Tool";
			this.btn_Pan.Click += new System.EventHandler(this.btn_Pan_Click);
			// toolStripSeparator1
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// btn_Shades
			this.btn_Shades.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Shades.Image = ((System.Drawing.Image)(resources.GetObject("btn_Shades.Image")));
			this.btn_Shades.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Shades.Name = "btn_Shades";
			this.btn_Shades.Size = new System.Drawing.Size(23, 22);
			this.btn_Shades.Text = "Material Vision (On/Off)";
			this.btn_Shades.ToolTipText = "Material Vision (On/Off)";
			this.btn_Shades.Click += new System.EventHandler(this.btn_Shades_Click);
			// btn_Grid
			this.btn_Grid.Checked = true;
			this.btn_Grid.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btn_Grid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Grid.Image = ((System.Drawing.Image)(resources.GetObject("btn_Grid.Image")));
			this.btn_Grid.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Grid.Name = "btn_Grid";
			this.btn_Grid.Size = new System.Drawing.Size(23, 22);
			this.btn_Grid.Text = "Grid (On/Off)";
			this.btn_Grid.Click += new System.EventHandler(this.btn_Grid_Click);
			// btn_Smooth
			this.btn_Smooth.Checked = true;
			this.btn_Smooth.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btn_Smooth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_Smooth.Image = ((System.Drawing.Image)(resources.GetObject("btn_Smooth.Image")));
			this.btn_Smooth.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_Smooth.Name = "btn_Smooth";
			this.btn_Smooth.Size = new System.Drawing.Size(23, 22);
			this.btn_Smooth.Text = "Smoothing (On/Off)";
			this.btn_Smooth.Click += new System.EventHandler(this.btn_Smooth_Click);
			// btn_4025
			this.btn_4025.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_4025.Image = ((System.Drawing.Image)(resources.GetObject("btn_4025.Image")));
			this.btn_4025.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_4025.Name = "btn_4025";
			this.btn_4025.Size = new System.Drawing.Size(23, 22);
			this.btn_4025.Text = "Resize Window : 40 x 25 Chars";
			this.btn_4025.Click += new System.EventHandler(this.btn_4025_Click);
			// btn_ZoomOut
			this.btn_ZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("btn_ZoomOut.Image")));
			this.btn_ZoomOut.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_ZoomOut.Name = "btn_ZoomOut";
			this.btn_ZoomOut.Size = new System.Drawing.Size(23, 22);
			this.btn_ZoomOut.Text = "Zoom Out";
			this.btn_ZoomOut.Click += new System.EventHandler(this.btn_ZoomOut_Click);
			// btn_ZoomIn
			this.btn_ZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btn_ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("btn_ZoomIn.Image")));
			this.btn_ZoomIn.ImageTransparentColor = System.Drawing.Color.Silver;
			this.btn_ZoomIn.Name = "btn_ZoomIn";
			this.btn_ZoomIn.Size = new System.Drawing.Size(23, 22);
			this.btn_ZoomIn.Text = "Zoom In";
			this.btn_ZoomIn.ToolTipText = "Zoom In";
			this.btn_ZoomIn.Click += new System.EventHandler(this.btn_ZoomIn_Click);
			// toolStripSeparator2
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// tslbl_Width
			this.tslbl_Width.Name = "tslbl_Width";
			this.tslbl_Width.Size = new System.Drawing.Size(35, 22);
			this.tslbl_Width.Text = "Width";
			// tstbx_Width
			this.tstbx_Width.CausesValidation = false;
			this.tstbx_Width.MaxLength = 5;
			this.tstbx_Width.Name = "tstbx_Width";
			this.tstbx_Width.Size = new System.Drawing.Size(50, 25);
			this.tstbx_Width.Text = "100";
			this.tstbx_Width.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbx_Width_KeyPress);
			// tslbl_Height
			this.tslbl_Height.Name = "tslbl_Height";
			this.tslbl_Height.Size = new System.Drawing.Size(38, 22);
			this.tslbl_Height.Text = "Height";
			// tstbx_Height
			this.tstbx_Height.CausesValidation = false;
			this.tstbx_Height.MaxLength = 5;
			this.tstbx_Height.Name = "tstbx_Height";
			this.tstbx_Height.Size = new System.Drawing.Size(50, 25);
			this.tstbx_Height.Text = "100";
			this.tstbx_Height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tstbx_Height_KeyPress);
			// FormMap
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(664, 474);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.scb_ScrollY);
			this.Controls.Add(this.scb_ScrollX);
			this.Controls.Add(this.pbx_Map);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(128, 128);
			this.Name = "FormMap";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Map";
			this.ClientSizeChanged += new System.EventHandler(this.FormMap_ClientSizeChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMap_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pbx_Map)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region "Forms"

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;

		private System.Windows.Forms.PictureBox pbx_Map;
		private System.Windows.Forms.HScrollBar scb_ScrollX;
		private System.Windows.Forms.VScrollBar scb_ScrollY;

		private System.Windows.Forms.ToolStripButton btn_Select;
		private System.Windows.Forms.ToolStripButton btn_Pen1;
		private System.Windows.Forms.ToolStripButton btn_Pen2;
		private System.Windows.Forms.ToolStripButton btn_Flood;
		private System.Windows.Forms.ToolStripButton btn_Dropper;
		private System.Windows.Forms.ToolStripButton btn_Pan;

		private System.Windows.Forms.ToolStripButton btn_Shades;
		private System.Windows.Forms.ToolStripButton btn_Grid;

		private System.Windows.Forms.ToolStripButton btn_4025;
		private System.Windows.Forms.ToolStripButton btn_ZoomIn;
		private System.Windows.Forms.ToolStripButton btn_ZoomOut;

		private System.Windows.Forms.ToolStripButton btn_Smooth;

		private System.Windows.Forms.ToolStripLabel tslbl_Width;
		private System.Windows.Forms.ToolStripTextBox tstbx_Width;

		private System.Windows.Forms.ToolStripLabel tslbl_Height;
		private System.Windows.Forms.ToolStripTextBox tstbx_Height;

		#endregion
	}
}
