/*
 * Implements a tool window that shows and edits the palette settings of a character project
 * reached through a raw C64_CharProject pointer: pen colours, current material, multi-colour mode,
 * colouring method and tile system. Each accepted change writes straight into the project struct,
 * calls Module1.CharProject_DataChanged, resyncs the controls through UpdateForm and raises the
 * project's redraw and re-render flags. UpdateForm is the single path from project state back to
 * the controls, and it runs on construction, on activation and after each change. Both palette
 * boxes are an eight-by-two grid whose cells are numbered column plus eight times row. The paint
 * handlers place a marker on a cell using bits 0–2 of the value for the column and bit 3 for the
 * row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CharPad
{
    public unsafe partial class FormProject : Form
    {

        /// <summary>
        /// Points into project memory that this form neither allocates nor frees. The pointer must
        /// stay valid for as long as the form can be shown or painted.
        /// </summary>
        C64_CharProject* prj;

        public FormProject(Form Parent, C64_CharProject* project)
        {
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            InitializeComponent();

            // The pointer must be set before UpdateForm, which dereferences it on its first line.
            prj = project;

            // Runs before the form is shown, so project must already point at a live project.
            UpdateForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Designer controls. imageList1 holds the palette strips (0 normal, 1 multi-colour, 2
        /// materials), and imageList2 holds the cell markers (0 colour, 1 material).
        /// </summary>
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private PictureBox pbx_PaletteColours;
        private PictureBox pbx_PaletteMaterials;
        private GroupBox gbx_Pens;
        private GroupBox gbx_Materials;
        private GroupBox gbx_MulticolourMode;
        private GroupBox gbx_ColourMethod;
        private GroupBox gbx_TileSystem;
        private RadioButton rdo_MulticolourOn;
        private RadioButton rdo_MulticolourOff;
        private RadioButton rdo_ColourGlobal;
        private RadioButton rdo_ColourPerChar;
        private RadioButton rdo_ColourPerTile;
        private RadioButton rdo_TileSystemOn;
        private RadioButton rdo_TileSystemOff;
        private RadioButton rdo_PenTransp;
        private RadioButton rdo_PenChar;
        private RadioButton rdo_PenMulti1;
        private RadioButton rdo_PenMulti2;
        private Panel pnl_PenTransp;
        private Panel pnl_PenChar;
        private Panel pnl_PenMulti1;
        private Panel pnl_PenMulti2;
        private ImageList imageList1;
        private ImageList imageList2;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the controls and wires their events. Each pen panel is given the same MouseDown
        /// handler as its radio button, so clicking a swatch also selects that pen.
        /// </summary>
        protected void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = null;

            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProject));

            this.gbx_Pens = new System.Windows.Forms.GroupBox();
            this.rdo_PenMulti2 = new System.Windows.Forms.RadioButton();
            this.rdo_PenMulti1 = new System.Windows.Forms.RadioButton();
            this.rdo_PenChar = new System.Windows.Forms.RadioButton();
            this.rdo_PenTransp = new System.Windows.Forms.RadioButton();
            this.pbx_PaletteColours = new System.Windows.Forms.PictureBox();
            this.pnl_PenMulti2 = new System.Windows.Forms.Panel();
            this.pnl_PenMulti1 = new System.Windows.Forms.Panel();
            this.pnl_PenChar = new System.Windows.Forms.Panel();
            this.pnl_PenTransp = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.gbx_ColourMethod = new System.Windows.Forms.GroupBox();
            this.rdo_ColourPerTile = new System.Windows.Forms.RadioButton();
            this.rdo_ColourPerChar = new System.Windows.Forms.RadioButton();
            this.rdo_ColourGlobal = new System.Windows.Forms.RadioButton();
            this.gbx_MulticolourMode = new System.Windows.Forms.GroupBox();
            this.rdo_MulticolourOff = new System.Windows.Forms.RadioButton();
            this.rdo_MulticolourOn = new System.Windows.Forms.RadioButton();
            this.gbx_Materials = new System.Windows.Forms.GroupBox();
            this.pbx_PaletteMaterials = new System.Windows.Forms.PictureBox();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.gbx_TileSystem = new System.Windows.Forms.GroupBox();
            this.rdo_TileSystemOff = new System.Windows.Forms.RadioButton();
            this.rdo_TileSystemOn = new System.Windows.Forms.RadioButton();
            this.gbx_Pens.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_PaletteColours)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.gbx_ColourMethod.SuspendLayout();
            this.gbx_MulticolourMode.SuspendLayout();
            this.gbx_Materials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_PaletteMaterials)).BeginInit();
            this.gbx_TileSystem.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbx_Pens
            // 
            this.gbx_Pens.Controls.Add(this.rdo_PenMulti2);
            this.gbx_Pens.Controls.Add(this.rdo_PenMulti1);
            this.gbx_Pens.Controls.Add(this.rdo_PenChar);
            this.gbx_Pens.Controls.Add(this.rdo_PenTransp);
            this.gbx_Pens.Controls.Add(this.pbx_PaletteColours);
            this.gbx_Pens.Controls.Add(this.pnl_PenMulti2);
            this.gbx_Pens.Controls.Add(this.pnl_PenMulti1);
            this.gbx_Pens.Controls.Add(this.pnl_PenChar);
            this.gbx_Pens.Controls.Add(this.pnl_PenTransp);
            this.gbx_Pens.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbx_Pens.Location = new System.Drawing.Point(4, 8);
            this.gbx_Pens.Name = "gbx_Pens";
            this.gbx_Pens.Size = new System.Drawing.Size(184, 156);
            this.gbx_Pens.TabIndex = 4;
            this.gbx_Pens.TabStop = false;
            this.gbx_Pens.Text = "Pens";
            // 
            // rdo_PenMulti2
            // 
            this.rdo_PenMulti2.AutoSize = true;
            this.rdo_PenMulti2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_PenMulti2.Location = new System.Drawing.Point(36, 84);
            this.rdo_PenMulti2.Name = "rdo_PenMulti2";
            this.rdo_PenMulti2.Size = new System.Drawing.Size(88, 17);
            this.rdo_PenMulti2.TabIndex = 7;
            this.rdo_PenMulti2.Text = "Multi-colour 2";
            this.rdo_PenMulti2.UseVisualStyleBackColor = true;
            this.rdo_PenMulti2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_PenMulti2_MouseDown);
            // 
            // rdo_PenMulti1
            // 
            this.rdo_PenMulti1.AutoSize = true;
            this.rdo_PenMulti1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_PenMulti1.Location = new System.Drawing.Point(36, 64);
            this.rdo_PenMulti1.Name = "rdo_PenMulti1";
            this.rdo_PenMulti1.Size = new System.Drawing.Size(88, 17);
            this.rdo_PenMulti1.TabIndex = 6;
            this.rdo_PenMulti1.Text = "Multi-colour 1";
            this.rdo_PenMulti1.UseVisualStyleBackColor = true;
            this.rdo_PenMulti1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_PenMulti1_MouseDown);
            // 
            // rdo_PenChar
            // 
            this.rdo_PenChar.AutoSize = true;
            this.rdo_PenChar.Checked = true;
            this.rdo_PenChar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_PenChar.Location = new System.Drawing.Point(36, 44);
            this.rdo_PenChar.Name = "rdo_PenChar";
            this.rdo_PenChar.Size = new System.Drawing.Size(79, 17);
            this.rdo_PenChar.TabIndex = 5;
            this.rdo_PenChar.TabStop = true;
            this.rdo_PenChar.Text = "Char colour";
            this.rdo_PenChar.UseVisualStyleBackColor = true;
            this.rdo_PenChar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_PenChar_MouseDown);
            // 
            // rdo_PenTransp
            // 
            this.rdo_PenTransp.AutoSize = true;
            this.rdo_PenTransp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_PenTransp.Location = new System.Drawing.Point(36, 24);
            this.rdo_PenTransp.Name = "rdo_PenTransp";
            this.rdo_PenTransp.Size = new System.Drawing.Size(82, 17);
            this.rdo_PenTransp.TabIndex = 4;
            this.rdo_PenTransp.Text = "Transparent";
            this.rdo_PenTransp.UseVisualStyleBackColor = true;
            this.rdo_PenTransp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_PenTransp_MouseDown);
            // 
            // pbx_PaletteColours
            // 
            this.pbx_PaletteColours.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pbx_PaletteColours.Location = new System.Drawing.Point(12, 112);
            this.pbx_PaletteColours.Name = "pbx_PaletteColours";
            this.pbx_PaletteColours.Size = new System.Drawing.Size(160, 32);
            this.pbx_PaletteColours.TabIndex = 7;
            this.pbx_PaletteColours.TabStop = false;
            this.pbx_PaletteColours.MouseLeave += new System.EventHandler(this.pbx_PaletteColours_MouseLeave);
            this.pbx_PaletteColours.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbx_PaletteColours_MouseMove);
            this.pbx_PaletteColours.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbx_PaletteColours_MouseDown);
            this.pbx_PaletteColours.Paint += new System.Windows.Forms.PaintEventHandler(this.pbx_PaletteColours_Paint);
            // 
            // pnl_PenMulti2
            // 
            this.pnl_PenMulti2.BackColor = System.Drawing.Color.White;
            this.pnl_PenMulti2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_PenMulti2.Location = new System.Drawing.Point(12, 84);
            this.pnl_PenMulti2.Name = "pnl_PenMulti2";
            this.pnl_PenMulti2.Size = new System.Drawing.Size(16, 16);
            this.pnl_PenMulti2.TabIndex = 3;
            this.pnl_PenMulti2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_PenMulti2_MouseDown);
            // 
            // pnl_PenMulti1
            // 
            this.pnl_PenMulti1.BackColor = System.Drawing.Color.Black;
            this.pnl_PenMulti1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_PenMulti1.Location = new System.Drawing.Point(12, 64);
            this.pnl_PenMulti1.Name = "pnl_PenMulti1";
            this.pnl_PenMulti1.Size = new System.Drawing.Size(16, 16);
            this.pnl_PenMulti1.TabIndex = 2;
            this.pnl_PenMulti1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_PenMulti1_MouseDown);
            // 
            // pnl_PenChar
            // 
            this.pnl_PenChar.BackColor = System.Drawing.Color.MediumTurquoise;
            this.pnl_PenChar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_PenChar.Location = new System.Drawing.Point(12, 44);
            this.pnl_PenChar.Name = "pnl_PenChar";
            this.pnl_PenChar.Size = new System.Drawing.Size(16, 16);
            this.pnl_PenChar.TabIndex = 1;
            this.pnl_PenChar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_PenChar_MouseDown);
            // 
            // pnl_PenTransp
            // 
            this.pnl_PenTransp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.pnl_PenTransp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnl_PenTransp.Location = new System.Drawing.Point(12, 24);
            this.pnl_PenTransp.Name = "pnl_PenTransp";
            this.pnl_PenTransp.Size = new System.Drawing.Size(16, 16);
            this.pnl_PenTransp.TabIndex = 0;
            this.pnl_PenTransp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rdo_PenTransp_MouseDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Silver;
            this.imageList1.Images.SetKeyName(0, "pal64_160x32_normal.bmp");
            this.imageList1.Images.SetKeyName(1, "pal64_160x32_mcmode.bmp");
            this.imageList1.Images.SetKeyName(2, "pal64_160x32_materials.bmp");
            // 
            // statusStrip1
            // 
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1 });
            this.statusStrip1.Location = new System.Drawing.Point(0, 547);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(192, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 18;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(38, 17);
            this.toolStripStatusLabel1.Text = "Ready";
            // 
            // gbx_ColourMethod
            // 
            this.gbx_ColourMethod.Controls.Add(this.rdo_ColourPerTile);
            this.gbx_ColourMethod.Controls.Add(this.rdo_ColourPerChar);
            this.gbx_ColourMethod.Controls.Add(this.rdo_ColourGlobal);
            this.gbx_ColourMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbx_ColourMethod.Location = new System.Drawing.Point(4, 344);
            this.gbx_ColourMethod.Name = "gbx_ColourMethod";
            this.gbx_ColourMethod.Size = new System.Drawing.Size(184, 96);
            this.gbx_ColourMethod.TabIndex = 20;
            this.gbx_ColourMethod.TabStop = false;
            this.gbx_ColourMethod.Text = "Colouring method";
            // 
            // rdo_ColourPerTile
            // 
            this.rdo_ColourPerTile.AutoSize = true;
            this.rdo_ColourPerTile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourPerTile.Location = new System.Drawing.Point(12, 44);
            this.rdo_ColourPerTile.Name = "rdo_ColourPerTile";
            this.rdo_ColourPerTile.Size = new System.Drawing.Size(61, 17);
            this.rdo_ColourPerTile.TabIndex = 2;
            this.rdo_ColourPerTile.Text = "Per Tile";
            this.rdo_ColourPerTile.UseVisualStyleBackColor = true;
            this.rdo_ColourPerTile.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourPerTile_MouseClick);
            // 
            // rdo_ColourPerChar
            // 
            this.rdo_ColourPerChar.AutoSize = true;
            this.rdo_ColourPerChar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourPerChar.Location = new System.Drawing.Point(12, 64);
            this.rdo_ColourPerChar.Name = "rdo_ColourPerChar";
            this.rdo_ColourPerChar.Size = new System.Drawing.Size(90, 17);
            this.rdo_ColourPerChar.TabIndex = 1;
            this.rdo_ColourPerChar.Text = "Per Character";
            this.rdo_ColourPerChar.UseVisualStyleBackColor = true;
            this.rdo_ColourPerChar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourPerChar_MouseClick);
            // 
            // rdo_ColourGlobal
            // 
            this.rdo_ColourGlobal.AutoSize = true;
            this.rdo_ColourGlobal.Checked = true;
            this.rdo_ColourGlobal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_ColourGlobal.Location = new System.Drawing.Point(12, 24);
            this.rdo_ColourGlobal.Name = "rdo_ColourGlobal";
            this.rdo_ColourGlobal.Size = new System.Drawing.Size(55, 17);
            this.rdo_ColourGlobal.TabIndex = 0;
            this.rdo_ColourGlobal.TabStop = true;
            this.rdo_ColourGlobal.Text = "Global";
            this.rdo_ColourGlobal.UseVisualStyleBackColor = true;
            this.rdo_ColourGlobal.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdo_ColourGlobal_MouseClick);
            // 
            // gbx_MulticolourMode
            // 
            this.gbx_MulticolourMode.Controls.Add(this.rdo_MulticolourOff);
            this.gbx_MulticolourMode.Controls.Add(this.rdo_MulticolourOn);
            this.gbx_MulticolourMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbx_MulticolourMode.Location = new System.Drawing.Point(4, 256);
            this.gbx_MulticolourMode.Name = "gbx_MulticolourMode";
            this.gbx_MulticolourMode.Size = new System.Drawing.Size(184, 76);
            this.gbx_MulticolourMode.TabIndex = 21;
            this.gbx_MulticolourMode.TabStop = false;
            this.gbx_MulticolourMode.Text = "Character multi-colour mode";
            // 
            // rdo_MulticolourOff
            // 
            this.rdo_MulticolourOff.AutoSize = true;
            this.rdo_MulticolourOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_MulticolourOff.Location = new System.Drawing.Point(12, 44);
            this.rdo_MulticolourOff.Name = "rdo_MulticolourOff";
            this.rdo_MulticolourOff.Size = new System.Drawing.Size(66, 17);
            this.rdo_MulticolourOff.TabIndex = 1;
            this.rdo_MulticolourOff.Text = "Disabled";
            this.rdo_MulticolourOff.UseVisualStyleBackColor = true;
            this.rdo_MulticolourOff.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdo_MulticolourOff_MouseClick);
            // 
            // rdo_MulticolourOn
            // 
            this.rdo_MulticolourOn.AutoSize = true;
            this.rdo_MulticolourOn.Checked = true;
            this.rdo_MulticolourOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdo_MulticolourOn.Location = new System.Drawing.Point(12, 24);
            this.rdo_MulticolourOn.Name = "rdo_MulticolourOn";
            this.rdo_MulticolourOn.Size = new System.Drawing.Size(64, 17);
            this.rdo_MulticolourOn.TabIndex = 0;
            this.rdo_MulticolourOn.TabStop = true;
            this.rdo_MulticolourOn.Text = "Enabled";
            this.rdo_MulticolourOn.UseVisualStyleBackColor = true;
            this.rdo_MulticolourOn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdo_MulticolourOn_MouseClick);
            // 
            // gbx_Materials
            // 
            this.gbx_Materials.Controls.Add(this.pbx_PaletteMaterials);
            this.gbx_Materials.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbx_Materials.Location = new System.Drawing.Point(4, 176);
            this.gbx_Materials.Name = "gbx_Materials";
            this.gbx_Materials.Size = new System.Drawing.Size(184, 68);
            this.gbx_Materials.TabIndex = 22;
            this.gbx_Materials.TabStop = false;
            this.gbx_Materials.Text = "Materials";
            // 
            // pbx_PaletteMaterials
            // 
            this.pbx_PaletteMaterials.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pbx_PaletteMaterials.Location = new System.Drawing.Point(12, 24);
            this.pbx_PaletteMaterials.Name = "pbx_PaletteMaterials";
            this.pbx_PaletteMaterials.Size = new System.Drawing.Size(160, 32);
            this.pbx_PaletteMaterials.TabIndex = 0;
            this.pbx_PaletteMaterials.TabStop = false;
            this.pbx_PaletteMaterials.MouseLeave += new System.EventHandler(this.pbx_PaletteMaterials_MouseLeave);
            this.pbx_PaletteMaterials.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbx_PaletteMaterials_MouseMove);
            this.pbx_PaletteMaterials.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbx_PaletteMaterials_MouseDown);
            this.pbx_PaletteMaterials.Paint += new System.Windows.Forms.PaintEventHandler(this.pbx_PaletteMaterials_Paint);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Silver;
            this.imageList2.Images.SetKeyName(0, "colour palette check 20x16.bmp");
            this.imageList2.Images.SetKeyName(1, "material palette check.bmp");
            // 
            // gbx_TileSystem
            // 
            this.gbx_TileSystem.Controls.Add(this.rdo_TileSystemOff);
            this.gbx_TileSystem.Controls.Add(this.rdo_TileSystemOn);
            this.gbx_TileSystem.Location = new System.Drawing.Point(4, 452);
            this.gbx_TileSystem.Name = "gbx_TileSystem";
            this.gbx_TileSystem.Size = new System.Drawing.Size(184, 76);
            this.gbx_TileSystem.TabIndex = 23;
            this.gbx_TileSystem.TabStop = false;
            this.gbx_TileSystem.Text = "Tile system";
            // 
            // rdo_TileSystemOff
            // 
            this.rdo_TileSystemOff.AutoSize = true;
            this.rdo_TileSystemOff.Location = new System.Drawing.Point(12, 44);
            this.rdo_TileSystemOff.Name = "rdo_TileSystemOff";
            this.rdo_TileSystemOff.Size = new System.Drawing.Size(66, 17);
            this.rdo_TileSystemOff.TabIndex = 1;
            this.rdo_TileSystemOff.Text = "Disabled";
            this.rdo_TileSystemOff.UseVisualStyleBackColor = true;
            this.rdo_TileSystemOff.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdo_TileSystemOff_MouseClick);
            // 
            // rdo_TileSystemOn
            // 
            this.rdo_TileSystemOn.AutoSize = true;
            this.rdo_TileSystemOn.Checked = true;
            this.rdo_TileSystemOn.Location = new System.Drawing.Point(12, 24);
            this.rdo_TileSystemOn.Name = "rdo_TileSystemOn";
            this.rdo_TileSystemOn.Size = new System.Drawing.Size(64, 17);
            this.rdo_TileSystemOn.TabIndex = 0;
            this.rdo_TileSystemOn.TabStop = true;
            this.rdo_TileSystemOn.Text = "Enabled";
            this.rdo_TileSystemOn.UseVisualStyleBackColor = true;
            this.rdo_TileSystemOn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rdo_TileSystemOn_MouseClick);
            // 
            // FormProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(192, 569);
            this.Controls.Add(this.gbx_TileSystem);
            this.Controls.Add(this.gbx_Materials);
            this.Controls.Add(this.gbx_MulticolourMode);
            this.Controls.Add(this.gbx_ColourMethod);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gbx_Pens);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProject";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Project Palette";
            this.Activated += new System.EventHandler(this.FormProject_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProject_FormClosing);
            this.gbx_Pens.ResumeLayout(false);
            this.gbx_Pens.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx_PaletteColours)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gbx_ColourMethod.ResumeLayout(false);
            this.gbx_ColourMethod.PerformLayout();
            this.gbx_MulticolourMode.ResumeLayout(false);
            this.gbx_MulticolourMode.PerformLayout();
            this.gbx_Materials.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbx_PaletteMaterials)).EndInit();
            this.gbx_TileSystem.ResumeLayout(false);
            this.gbx_TileSystem.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void FormProject_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the window, so the same instance and its project pointer can
            // be shown again. Other close reasons, such as application exit, let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                Parent.Refresh();
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Draws the colour strip, then overlays the marker on the cell of the current pen's
        /// colour.
        /// </summary>
        private void pbx_PaletteColours_Paint(object sender, PaintEventArgs e)
        {
            int w = pbx_PaletteColours.Width;
            int h = pbx_PaletteColours.Height;
            float x0 = (float)(w / 8.0);
            float y0 = (float)(h / 2.0);
            e.Graphics.SmoothingMode = SmoothingMode.None;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
            e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            // The multicolour palette image is shown only for the char pen in multi-colour mode.
            // The image list hands out a new copy of an image on each read; each is disposed once drawn.
            if (rdo_PenChar.Checked && prj->MulticolourMode == 1)
                using (Image img = imageList1.Images[1]) e.Graphics.DrawImage(img, 0, 0, w, h);
            else
                using (Image img = imageList1.Images[0]) e.Graphics.DrawImage(img, 0, 0, w, h);
            // Pens 0 to 3 keep their colour index in cibuf[15] to cibuf[18], so the current pen's
            // colour is at 15 + pen.
            int c = prj->cibuf[15 + prj->pen];
            float xx, yy;

            // For example, with a 160×32 box each cell is 20×16. Colour 11 has 11 & 7 = 3 and bit
            // 3 set, so the marker is drawn at (60, 16).
            xx = ((c & 7) * x0);
            yy = (((c & 8) >> 3) * y0);

            using (Image img = imageList2.Images[0]) e.Graphics.DrawImage(img, xx, yy, x0, y0);
        }

        /// <summary>
        /// The palette cell under (x, y) as column plus eight times row, or -1 outside the box.
        /// </summary>
        private static int PaletteCell(PictureBox pbx, int x, int y)
        {
            if (x < 0 || y < 0 || x >= pbx.Width || y >= pbx.Height)
                return -1;

            // Uses integer division; the row term (y*2/Height) is 0 or 1 before being multiplied
            // by 8. For example, in a 160×32 box, (70, 20) gives 70*8/160 = 3 and 40/32 = 1, so
            // the cell is 3 + 8 = 11.
            return x * 8 / pbx.Width + y * 2 / pbx.Height * 8;
        }

        /// <summary>
        /// Sets the chosen pen's colour; the char pen also gives it to the selected tiles or
        /// characters under per-tile or per-character colouring. In multi-colour mode the char
        /// pen's bottom row shows colours 0 to 7 but gives 8 to 15, as the cell number does.
        /// </summary>
        private void pbx_PaletteColours_MouseDown(object sender, MouseEventArgs e)
        {
            // The cell number is used directly as the colour index.
            int c = PaletteCell(pbx_PaletteColours, e.X, e.Y);

            prj->cibuf[15 + prj->pen] = (byte)c;

            // Only the char pen (3) writes colours into project data, and only under colouring
            // method 1 or 2.
            if (prj->pen == 3 && prj->CharacterColorMode == 1)
            {
                C64_TileArray* t = prj->TileArray;
                // The selection is inclusive from the lower to the higher of Selected and SelEnd,
                // so it can have been made in either direction.
                for (uint i = Math.Min(t->Selected, t->SelEnd); i <= Math.Max(t->Selected, t->SelEnd); i++)
                    t->Colours[i] = (byte)c;
            }
            else if (prj->pen == 3 && prj->CharacterColorMode == 2)
            {
                C64_CharArray* ch = prj->CharArray;
                // The low nibble of each attribute byte holds the colour. The high nibble, which
                // holds the material, is kept.
                for (uint i = Math.Min(ch->Selected, ch->SelEnd); i <= Math.Max(ch->Selected, ch->SelEnd); i++)
                    ch->Attribs[i] = (byte)((ch->Attribs[i] & 0xF0) | c);
            }

            // The data is marked changed before the redraw flags are raised.
            Module1.CharProject_DataChanged(prj);
            UpdateForm();
            // Chained assignment sets all four flags to 1. This form only raises them and never
            // clears them.
            prj->RedrawAll =
            prj->ReRenderChars =
            prj->ReRenderTiles =
            prj->ReRenderMap = 1;
        }

        private void pbx_PaletteColours_MouseMove(object sender, MouseEventArgs e)
        {
            int c = PaletteCell(pbx_PaletteColours, e.X, e.Y);

            // PaletteCell returns -1 outside the box, and in that case the status text is cleared.
            if (c < 0)
                toolStripStatusLabel1.Text = "";
            else
                toolStripStatusLabel1.Text = "Colour : " + c;
        }

        private void pbx_PaletteColours_MouseLeave(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = "";
        }

        private void pbx_PaletteMaterials_MouseMove(object sender, MouseEventArgs e)
        {
            int w = pbx_PaletteMaterials.Width;
            int h = pbx_PaletteMaterials.Height;
            float x0 = (float)(w / 8.0);
            float y0 = (float)(h / 2.0);

            // Performs the same bounds test and cell arithmetic as PaletteCell, but in floating
            // point. Truncating the sum gives the same cell, because the column part is below 8.
            if (e.X > -1 && e.Y > -1 && e.X < w && e.Y < h)
            {
                int m = (int)(e.X / x0 + (int)(e.Y / y0) * 8);

                toolStripStatusLabel1.Text = "Material : " + m;
            }
            else
            {
                toolStripStatusLabel1.Text = "";
            }
        }

        /// <summary>
        /// Sets the current material and gives it to the selected characters.
        /// </summary>
        private void pbx_PaletteMaterials_MouseDown(object sender, MouseEventArgs e)
        {
            int m = PaletteCell(pbx_PaletteMaterials, e.X, e.Y);
            C64_CharArray* ch = prj->CharArray;

            // The material goes into the high nibble of each selected attribute byte, while the
            // colour in the low nibble is kept. For example, with material 5 and attribute 0x3B,
            // the result is 0x5B.
            prj->material = (byte)m;
            for (uint i = Math.Min(ch->Selected, ch->SelEnd); i <= Math.Max(ch->Selected, ch->SelEnd); i++)
                ch->Attribs[i] = (byte)((ch->Attribs[i] & 0x0F) | (m << 4));

            Module1.CharProject_DataChanged(prj);
            UpdateForm();
            prj->RedrawAll =
            prj->ReRenderChars =
            prj->ReRenderTiles =
            prj->ReRenderMap = 1;
        }

        private void pbx_PaletteMaterials_MouseLeave(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = "";
        }

        /// <summary>
        /// This handler is shared by the radio button and its panel; the other three pen handlers
        /// are shared the same way.
        /// </summary>
        private void rdo_PenTransp_MouseDown(object sender, MouseEventArgs e)
        {
            ChoosePen_Transp();
        }

        private void rdo_PenChar_MouseDown(object sender, MouseEventArgs e)
        {
            ChoosePen_Char();
        }

        private void rdo_PenMulti1_MouseDown(object sender, MouseEventArgs e)
        {
            ChoosePen_Multi1();
        }

        private void rdo_PenMulti2_MouseDown(object sender, MouseEventArgs e)
        {
            ChoosePen_Multi2();
        }

        private void ChoosePen_Transp()
        {
            // The pen numbers 0 to 3 chosen here are the offsets from cibuf[15] used by the paint
            // handler and by UpdateForm.
            prj->pen = 0;
            rdo_PenTransp.Checked = true;
            UpdateForm();
        }

        private void ChoosePen_Char()
        {
            prj->pen = 3;
            rdo_PenChar.Checked = true;
            UpdateForm();
        }

        private void ChoosePen_Multi1()
        {
            prj->pen = 1;
            rdo_PenMulti1.Checked = true;
            UpdateForm();
        }

        private void ChoosePen_Multi2()
        {
            prj->pen = 2;
            rdo_PenMulti2.Checked = true;
            UpdateForm();
        }

        private void rdo_MulticolourOn_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the option that is already active returns without marking the data
            // changed or forcing a redraw.
            if (prj->MulticolourMode != 0)
                return;

            prj->MulticolourMode = 1;
            Module1.CharProject_DataChanged(prj);
            UpdateForm();
            prj->RedrawAll =
            prj->ReRenderChars =
            prj->ReRenderTiles =
            prj->ReRenderMap = 1;
        }

        private void rdo_MulticolourOff_MouseClick(object sender, MouseEventArgs e)
        {
            if (prj->MulticolourMode == 0)
                return;

            prj->MulticolourMode = 0;
            Module1.CharProject_DataChanged(prj);
            UpdateForm();
            prj->RedrawAll =
            prj->ReRenderChars =
            prj->ReRenderTiles =
            prj->ReRenderMap = 1;
        }

        private void rdo_ColourGlobal_MouseClick(object sender, MouseEventArgs e)
        {
            // Same early return as the multi-colour handlers when method 0 is already active.
            if (prj->CharacterColorMode == 0)
                return;

            // Going back to global colouring never asks and always passes true for translation to
            // Module1.CharProject_SetColouringMethod.
            Module1.CharProject_SetColouringMethod(prj, 0, true);
            Module1.CharProject_DataChanged(prj);
            UpdateForm();
            prj->RedrawAll =
            prj->ReRenderChars =
            prj->ReRenderTiles =
            prj->ReRenderMap = 1;

        }

        private void rdo_ColourPerTile_MouseClick(object sender, MouseEventArgs e)
        {
            if (prj->CharacterColorMode == 1)
                return;

            // The translation prompt appears only when moving to a higher method number. Moving
            // from method 2 down to 1 passes false without asking.
            bool trans = false;

            if (prj->CharacterColorMode < 1 && MessageBox.Show("The project's colouring method is about to be upgraded." +
                "\r\n\r\nWould you like to translate the colouring from the current method " +
                "to the new one?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                trans = true;

            Module1.CharProject_SetColouringMethod(prj, 1, trans);
            Module1.CharProject_DataChanged(prj);
            UpdateForm();
            prj->RedrawAll =
            prj->ReRenderChars =
            prj->ReRenderTiles =
            prj->ReRenderMap = 1;

        }

        private void rdo_ColourPerChar_MouseClick(object sender, MouseEventArgs e)
        {
            if (prj->CharacterColorMode == 2)
                return;

            bool trans = false;

            // Both method 0 and method 1 count as an upgrade here.
            if (prj->CharacterColorMode < 2 && MessageBox.Show("The project's colouring method is about to be upgraded." +
                "\r\n\r\nWould you like to translate the colouring from the current method " +
                "to the new one?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                trans = true;

            Module1.CharProject_SetColouringMethod(prj, 2, trans);
            Module1.CharProject_DataChanged(prj);
            UpdateForm();
            prj->RedrawAll =
            prj->ReRenderChars =
            prj->ReRenderTiles =
            prj->ReRenderMap = 1;
        }

        private void rdo_TileSystemOn_MouseClick(object sender, MouseEventArgs e)
        {
            FormTileSizeDialog form = null;

            // Returns early if the tile system is already on, so the dialog is not shown again.
            if (prj->TileMode == 1)
                return;

            // A new dialog is made on each click and disposed once it closes.
            form = new FormTileSizeDialog();

            // Enabling happens only when the dialog returns OK.
            if (form.ShowDialog() == DialogResult.OK)
            {
                // The tile size chosen in the dialog.
                Module1.CharProject_EnableTileSystem(prj, form.TileWidth, form.TileHeight);
                Module1.CharProject_DataChanged(prj);

                UpdateForm();
                prj->ResetStates =
                prj->RedrawAll =
                prj->ReRenderChars =
                prj->ReRenderTiles =
                prj->ReRenderMap = 1;
            }
            else
            {
                // The click has already checked the On button, so a cancel puts the radio
                // selection back to Off.
                rdo_TileSystemOff.Checked = true;
            }
            // Frees the dialog on both the OK and the cancel path.
            form.Dispose();
        }

        private void rdo_TileSystemOff_MouseClick(object sender, MouseEventArgs e)
        {
            if (prj->TileMode == 0)
                return;

            // Disabling happens only after OK. On cancel, the UpdateForm below re-checks On
            // because TileMode is unchanged.
            if (MessageBox.Show("The tile system is about to be disabled." +
                "\r\n\r\nIn this mode the map data will refer directly to characters not to " +
                "tiles and the tile set will be deleted from the project." +
                "\r\n\r\nExisting map data will be converted to appear the same." +
                "\r\n\r\nThis operation cannot be undone, proceed?", "CharPad",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.OK)
            {
                Module1.CharProject_DisableTileSystem(prj);
                Module1.CharProject_DataChanged(prj);
            }

            UpdateForm();
            // ResetStates and the redraw flags are raised on both the OK and the cancel path.
            prj->ResetStates =
            prj->RedrawAll =
            prj->ReRenderChars =
            prj->ReRenderTiles =
            prj->ReRenderMap = 1;
        }

        /// <summary>
        /// Resyncs the form from the project each time the window is activated, so changes made
        /// elsewhere while it was hidden or inactive show up.
        /// </summary>
        private void FormProject_Activated(object sender, EventArgs e)
        {
            UpdateForm();
        }

        /// <summary>
        /// Sets the pen panels, radio buttons and palettes from the project.
        /// </summary>
        public void UpdateForm()
        {
            // Each cibuf entry is an index into Module1.Palette, which holds packed ARGB ints for
            // Color.FromArgb.
            pnl_PenTransp.BackColor = Color.FromArgb(Module1.Palette[prj->cibuf[15]]);
            pnl_PenMulti1.BackColor = Color.FromArgb(Module1.Palette[prj->cibuf[16]]);
            pnl_PenMulti2.BackColor = Color.FromArgb(Module1.Palette[prj->cibuf[17]]);
            pnl_PenChar.BackColor = Color.FromArgb(Module1.Palette[prj->cibuf[18]]);

            // The checked state of every radio button is set from the project, overwriting
            // whatever state the clicks left behind.
            rdo_PenTransp.Checked = prj->pen == 0;
            rdo_PenMulti1.Checked = prj->pen == 1;
            rdo_PenMulti2.Checked = prj->pen == 2;
            rdo_PenChar.Checked = prj->pen == 3;
            // Any nonzero MulticolourMode or TileMode counts as on, while CharacterColorMode must
            // match 0, 1 or 2 exactly.
            rdo_MulticolourOn.Checked = prj->MulticolourMode != 0;
            rdo_MulticolourOff.Checked = prj->MulticolourMode == 0;
            rdo_ColourGlobal.Checked = prj->CharacterColorMode == 0;
            rdo_ColourPerTile.Checked = prj->CharacterColorMode == 1;
            rdo_ColourPerChar.Checked = prj->CharacterColorMode == 2;
            rdo_TileSystemOn.Checked = prj->TileMode != 0;
            rdo_TileSystemOff.Checked = prj->TileMode == 0;

            // Refresh repaints immediately, so the markers move to the new colour and material
            // right away.
            pbx_PaletteColours.Refresh();
            pbx_PaletteMaterials.Refresh();
        }

        /// <summary>
        /// Uses the same eight-by-two cell geometry as the colour palette, drawing the materials
        /// strip and then the material marker.
        /// </summary>
        private void pbx_PaletteMaterials_Paint(object sender, PaintEventArgs e)
        {
            int w = pbx_PaletteMaterials.Width;
            int h = pbx_PaletteMaterials.Height;
            float x0 = (float)(w / 8.0);
            float y0 = (float)(h / 2.0);
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            using (Image img = imageList1.Images[2]) e.Graphics.DrawImage(img, 0, 0, w, h);
            // the current material is marked like the current colour
            int m = prj->material;
            // For example, material 9 in a 160×32 box has column 9 & 7 = 1 and row 1, so the
            // marker is drawn at (20, 16).
            using (Image img = imageList2.Images[1]) e.Graphics.DrawImage(img, (m & 7) * x0, ((m & 8) >> 3) * y0, x0, y0);
        }
    }
}
