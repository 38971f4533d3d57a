/*
 * Loads a VICE snapshot, copies its 64K of C64 RAM into an unmanaged buffer, and rips characters,
 * character attributes, tiles and a map into the project passed to the constructor. A scrollbar
 * picks the base address, and an offset spinner adds a byte within the page. A change to either
 * recomputes that address, calls the matching Module1 rip routine through a noevent guard, and
 * raises the project's re-render flags. ResetControls sets noevent so moving controls to their
 * defaults rips nothing. Closing the form copies the settings into rc_ fields, which the Recall
 * menu item, enabled from then on, writes back into the controls.
 */
using System.Windows.Forms;
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
#nullable disable

namespace CharPad;

public partial class FormImportVice : Form
{
	/// <summary>
	/// Project being filled. Every rip writes into it, and the handlers set its ReRender and
	/// RedrawAll flags. The constructor and ResetControls dereference both it and its Map, so
	/// neither may be null.
	/// </summary>
	private unsafe C64_CharProject* prj;

	/// <summary>
	/// 64K image of C64 RAM, allocated and zeroed in the constructor and freed in ReleaseResources.
	/// Ripping before a snapshot is loaded reads zeros.
	/// </summary>
	private unsafe byte* ram;
	/// <summary>
	/// True only while ResetControls moves controls. Handlers that fire then still refresh labels
	/// and set flags, but the Rip helpers skip their Module1 calls.
	/// </summary>
	private bool noevent;
	/// <summary>
	/// The rc_ fields hold the settings captured on close. Scrollbar values are page numbers,
	/// offsets are bytes, and formats are combo indexes.
	/// </summary>
	private uint rc_addr_chars;
	private uint rc_addr_charattribs;
	private uint rc_ofst_charattribs;
	private uint rc_addr_tiles;
	private uint rc_ofst_tiles;
	private uint rc_addr_map;
	private uint rc_ofst_map;
	private uint rc_map_wid;
	private uint rc_map_hei;
	private uint rc_tile_format;
	private uint rc_map_format;
	private uint rc_map_cipher_xor;
	private uint rc_map_cipher_ror;
	private IContainer components;
	private MenuStrip menuStrip1;
	private ToolStripMenuItem mnu_FILE;
	private ToolStripMenuItem mnu_OpenViceSnapshot;
	private ToolStripMenuItem mnu_SaveRAMDump;
	private ToolStripMenuItem mnu_Exit;
	private ToolStripMenuItem mnu_OPTIONS;
	private ToolStripMenuItem mnu_ConfigReset;
	private ToolStripMenuItem mnu_ConfigRecall;
	private ToolStripSeparator toolStripSeparator1;
	private Label lbl_Chars;
	private Label lbl_CharAttribs;
	private Label lbl_CharAttribsOffset;
	private Label lbl_Tiles;
	private Label lbl_TilesOffset;
	private Label lbl_Map;
	private Label lbl_MapOffset;
	private Label lbl_MapWidth;
	private Label lbl_MapHeight;
	private Label lbl_TileDataFormat;
	private Label lbl_MapDataFormat;
	private Label lbl_MapCipherXor;
	private Label lbl_MapCipherRor;
	private NumericUpDown upd_CharAttribsOffset;
	private NumericUpDown upd_TilesOffset;
	private NumericUpDown upd_MapOffset;
	private NumericUpDown upd_MapWidth;
	private NumericUpDown upd_MapHeight;
	private NumericUpDown upd_MapCipherXor;
	private NumericUpDown upd_MapCipherRor;
	private HScrollBar scb_Chars;
	private HScrollBar scb_CharAttribs;
	private HScrollBar scb_Tiles;
	private HScrollBar scb_Map;
	private ComboBox cbx_TileDataFormat;
	private ComboBox cbx_MapDataFormat;
	private Button btn_Ok;
	private OpenFileDialog dlg_OpenFile;
	private SaveFileDialog dlg_SaveDump;

	public unsafe FormImportVice(Form Parent, C64_CharProject* project)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		//
		// Init variables
		//
		this.prj = project;

		int i;
		this.ram = (byte*)Module1.@new(65536u);
		for (i = 0; i < 65536; i++)
			this.ram[i] = 0;

		this.rc_addr_chars = 0u;
		this.rc_addr_charattribs = 0u;
		this.rc_ofst_charattribs = 0u;
		this.rc_addr_tiles = 0u;
		this.rc_ofst_tiles = 0u;
		this.rc_addr_map = 0u;
		this.rc_ofst_map = 0u;
		// Width and height start at 1 because the map size spinners have a minimum of 1, and
		// recalling a 0 into them would be out of range.
		this.rc_map_wid = 1u;
		this.rc_map_hei = 1u;
		this.rc_tile_format = 0u;
		this.rc_map_format = 0u;
		this.rc_map_cipher_xor = 0u;
		this.rc_map_cipher_ror = 0u;

		// Reset reads the project's map size, ConfigureControls enables controls per project mode,
		// and the labels are then built from the reset values.
		this.ResetControls();
		this.ConfigureControls();
		this.UpdateLabels();
	}

	/// <summary>
	/// Frees the RAM buffer with Module1.delete and then the designer components. Only Dispose
	/// calls this, and only when disposing is true.
	/// </summary>
	private unsafe void ReleaseResources()
	{
		if (this.ram != null)
		{
			Module1.delete(this.ram);
		}
		if (this.components != null)
		{
			this.components.Dispose();
		}
	}

	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor. The Forms designer might
	/// not be able to load this method if it was changed manually.
	/// </summary>
	protected void InitializeComponent()
	{
		ComponentResourceManager resources = new(typeof(FormImportVice));
		this.scb_Chars = new HScrollBar();
		this.scb_CharAttribs = new HScrollBar();
		this.scb_Tiles = new HScrollBar();
		this.scb_Map = new HScrollBar();
		this.lbl_Chars = new Label();
		this.lbl_CharAttribs = new Label();
		this.lbl_Tiles = new Label();
		this.lbl_Map = new Label();
		this.menuStrip1 = new MenuStrip();
		this.mnu_FILE = new ToolStripMenuItem();
		this.mnu_OpenViceSnapshot = new ToolStripMenuItem();
		this.mnu_SaveRAMDump = new ToolStripMenuItem();
		this.toolStripSeparator1 = new ToolStripSeparator();
		this.mnu_Exit = new ToolStripMenuItem();
		this.mnu_OPTIONS = new ToolStripMenuItem();
		this.mnu_ConfigReset = new ToolStripMenuItem();
		this.mnu_ConfigRecall = new ToolStripMenuItem();
		this.btn_Ok = new Button();
		this.upd_MapWidth = new NumericUpDown();
		this.upd_MapHeight = new NumericUpDown();
		this.lbl_MapWidth = new Label();
		this.lbl_MapHeight = new Label();
		this.upd_CharAttribsOffset = new NumericUpDown();
		this.upd_TilesOffset = new NumericUpDown();
		this.upd_MapOffset = new NumericUpDown();
		this.lbl_CharAttribsOffset = new Label();
		this.lbl_TilesOffset = new Label();
		this.lbl_MapOffset = new Label();
		this.dlg_OpenFile = new OpenFileDialog();
		this.cbx_MapDataFormat = new ComboBox();
		this.lbl_MapDataFormat = new Label();
		this.lbl_TileDataFormat = new Label();
		this.cbx_TileDataFormat = new ComboBox();
		this.lbl_MapCipherXor = new Label();
		this.dlg_SaveDump = new SaveFileDialog();
		this.lbl_MapCipherRor = new Label();
		this.upd_MapCipherRor = new NumericUpDown();
		this.upd_MapCipherXor = new NumericUpDown();
		this.menuStrip1.SuspendLayout();
		((ISupportInitialize)this.upd_MapWidth).BeginInit();
		((ISupportInitialize)this.upd_MapHeight).BeginInit();
		((ISupportInitialize)this.upd_CharAttribsOffset).BeginInit();
		((ISupportInitialize)this.upd_TilesOffset).BeginInit();
		((ISupportInitialize)this.upd_MapOffset).BeginInit();
		((ISupportInitialize)this.upd_MapCipherRor).BeginInit();
		((ISupportInitialize)this.upd_MapCipherXor).BeginInit();
		this.SuspendLayout();
		// 
		// scb_Chars
		// 
		this.scb_Chars.LargeChange = 1;
		this.scb_Chars.Location = new Point(4, 52);
		this.scb_Chars.Maximum = 31;
		this.scb_Chars.Name = "scb_Chars";
		this.scb_Chars.Size = new Size(428, 16);
		this.scb_Chars.TabIndex = 0;
		this.scb_Chars.ValueChanged += scb_Chars_ValueChanged;
		// 
		// scb_CharAttribs
		// 
		this.scb_CharAttribs.LargeChange = 1;
		this.scb_CharAttribs.Location = new Point(4, 92);
		this.scb_CharAttribs.Maximum = 255;
		this.scb_CharAttribs.Name = "scb_CharAttribs";
		this.scb_CharAttribs.Size = new Size(428, 16);
		this.scb_CharAttribs.TabIndex = 1;
		this.scb_CharAttribs.ValueChanged += scb_CharAttribs_ValueChanged;
		// 
		// scb_Tiles
		// 
		this.scb_Tiles.LargeChange = 1;
		this.scb_Tiles.Location = new Point(4, 132);
		this.scb_Tiles.Maximum = 255;
		this.scb_Tiles.Name = "scb_Tiles";
		this.scb_Tiles.Size = new Size(428, 16);
		this.scb_Tiles.TabIndex = 2;
		this.scb_Tiles.ValueChanged += scb_Tiles_ValueChanged;
		// 
		// scb_Map
		// 
		this.scb_Map.LargeChange = 1;
		this.scb_Map.Location = new Point(4, 172);
		this.scb_Map.Maximum = 255;
		this.scb_Map.Name = "scb_Map";
		this.scb_Map.Size = new Size(428, 16);
		this.scb_Map.TabIndex = 3;
		this.scb_Map.ValueChanged += scb_Map_ValueChanged;
		// 
		// lbl_Chars
		// 
		this.lbl_Chars.AutoSize = true;
		this.lbl_Chars.Location = new Point(4, 36);
		this.lbl_Chars.Name = "lbl_Chars";
		this.lbl_Chars.Size = new Size(72, 13);
		this.lbl_Chars.TabIndex = 4;
		this.lbl_Chars.Text = "Character Set";
		// 
		// lbl_CharAttribs
		// 
		this.lbl_CharAttribs.AutoSize = true;
		this.lbl_CharAttribs.Location = new Point(4, 76);
		this.lbl_CharAttribs.Name = "lbl_CharAttribs";
		this.lbl_CharAttribs.Size = new Size(100, 13);
		this.lbl_CharAttribs.TabIndex = 5;
		this.lbl_CharAttribs.Text = "Character Attributes";
		// 
		// lbl_Tiles
		// 
		this.lbl_Tiles.AutoSize = true;
		this.lbl_Tiles.Location = new Point(4, 116);
		this.lbl_Tiles.Name = "lbl_Tiles";
		this.lbl_Tiles.Size = new Size(43, 13);
		this.lbl_Tiles.TabIndex = 6;
		this.lbl_Tiles.Text = "Tile Set";
		// 
		// lbl_Map
		// 
		this.lbl_Map.AutoSize = true;
		this.lbl_Map.Location = new Point(4, 156);
		this.lbl_Map.Name = "lbl_Map";
		this.lbl_Map.Size = new Size(28, 13);
		this.lbl_Map.TabIndex = 7;
		this.lbl_Map.Text = "Map";
		// 
		// menuStrip1
		// 
		this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.mnu_FILE, this.mnu_OPTIONS });
		this.menuStrip1.Location = new Point(0, 0);
		this.menuStrip1.Name = "menuStrip1";
		this.menuStrip1.RenderMode = ToolStripRenderMode.System;
		this.menuStrip1.Size = new Size(557, 24);
		this.menuStrip1.TabIndex = 8;
		this.menuStrip1.Text = "menuStrip1";
		// 
		// mnu_FILE
		// 
		this.mnu_FILE.DropDownItems.AddRange(new ToolStripItem[] { this.mnu_OpenViceSnapshot, this.mnu_SaveRAMDump, this.toolStripSeparator1, this.mnu_Exit });
		this.mnu_FILE.Name = "mnu_FILE";
		this.mnu_FILE.Size = new Size(35, 20);
		this.mnu_FILE.Text = "File";
		// 
		// mnu_OpenViceSnapshot
		// 
		this.mnu_OpenViceSnapshot.Name = "mnu_OpenViceSnapshot";
		this.mnu_OpenViceSnapshot.ShortcutKeys = Keys.O | Keys.Control;
		this.mnu_OpenViceSnapshot.Size = new Size(226, 22);
		this.mnu_OpenViceSnapshot.Text = "Open VICE Snapshot...";
		this.mnu_OpenViceSnapshot.Click += mnu_OpenViceSnapshot_Click;
		// 
		// mnu_SaveRAMDump
		// 
		this.mnu_SaveRAMDump.Name = "mnu_SaveRAMDump";
		this.mnu_SaveRAMDump.ShortcutKeys = Keys.S | Keys.Control;
		this.mnu_SaveRAMDump.Size = new Size(226, 22);
		this.mnu_SaveRAMDump.Text = "Save RAM Dump...";
		this.mnu_SaveRAMDump.Click += mnu_SaveRAMDump_Click;
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new Size(223, 6);
		// 
		// mnu_Exit
		// 
		this.mnu_Exit.Name = "mnu_Exit";
		this.mnu_Exit.Size = new Size(226, 22);
		this.mnu_Exit.Text = "Exit";
		this.mnu_Exit.Click += mnu_Exit_Click;
		// 
		// mnu_OPTIONS
		// 
		this.mnu_OPTIONS.DropDownItems.AddRange(new ToolStripItem[] { this.mnu_ConfigReset, this.mnu_ConfigRecall });
		this.mnu_OPTIONS.Name = "mnu_OPTIONS";
		this.mnu_OPTIONS.Size = new Size(56, 20);
		this.mnu_OPTIONS.Text = "Options";
		// 
		// mnu_ConfigReset
		// 
		this.mnu_ConfigReset.Name = "mnu_ConfigReset";
		this.mnu_ConfigReset.Size = new Size(253, 22);
		this.mnu_ConfigReset.Text = "Reset Configuration";
		this.mnu_ConfigReset.Click += mnu_ConfigReset_Click;
		// 
		// mnu_ConfigRecall
		// 
		this.mnu_ConfigRecall.Enabled = false;
		this.mnu_ConfigRecall.Name = "mnu_ConfigRecall";
		this.mnu_ConfigRecall.ShortcutKeys = Keys.R | Keys.Control;
		this.mnu_ConfigRecall.Size = new Size(253, 22);
		this.mnu_ConfigRecall.Text = "Recall Previous Configuration";
		this.mnu_ConfigRecall.Click += mnu_ConfigRecall_Click;
		// 
		// btn_Ok
		// 
		this.btn_Ok.Location = new Point(444, 368);
		this.btn_Ok.Name = "btn_Ok";
		this.btn_Ok.Size = new Size(99, 23);
		this.btn_Ok.TabIndex = 9;
		this.btn_Ok.Text = "Ok";
		this.btn_Ok.UseVisualStyleBackColor = true;
		this.btn_Ok.Click += btn_Ok_Click;
		// 
		// upd_MapWidth
		// 
		this.upd_MapWidth.Location = new Point(72, 204);
		this.upd_MapWidth.Maximum = 9999;
		this.upd_MapWidth.Minimum = 1;
		this.upd_MapWidth.Name = "upd_MapWidth";
		this.upd_MapWidth.Size = new Size(68, 20);
		this.upd_MapWidth.TabIndex = 10;
		this.upd_MapWidth.Value = 1;
		this.upd_MapWidth.ValueChanged += upd_MapWidth_ValueChanged;
		// 
		// upd_MapHeight
		// 
		this.upd_MapHeight.Location = new Point(72, 232);
		this.upd_MapHeight.Maximum = 9999;
		this.upd_MapHeight.Minimum = 1;
		this.upd_MapHeight.Name = "upd_MapHeight";
		this.upd_MapHeight.Size = new Size(68, 20);
		this.upd_MapHeight.TabIndex = 11;
		this.upd_MapHeight.Value = 1;
		this.upd_MapHeight.ValueChanged += upd_MapHeight_ValueChanged;
		// 
		// lbl_MapWidth
		// 
		this.lbl_MapWidth.AutoSize = true;
		this.lbl_MapWidth.Location = new Point(4, 208);
		this.lbl_MapWidth.Name = "lbl_MapWidth";
		this.lbl_MapWidth.Size = new Size(59, 13);
		this.lbl_MapWidth.TabIndex = 12;
		this.lbl_MapWidth.Text = "Map Width";
		// 
		// lbl_MapHeight
		// 
		this.lbl_MapHeight.AutoSize = true;
		this.lbl_MapHeight.Location = new Point(4, 236);
		this.lbl_MapHeight.Name = "lbl_MapHeight";
		this.lbl_MapHeight.Size = new Size(62, 13);
		this.lbl_MapHeight.TabIndex = 13;
		this.lbl_MapHeight.Text = "Map Height";
		// 
		// upd_CharAttribsOffset
		// 
		this.upd_CharAttribsOffset.Hexadecimal = true;
		this.upd_CharAttribsOffset.Location = new Point(492, 92);
		this.upd_CharAttribsOffset.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
		this.upd_CharAttribsOffset.Name = "upd_CharAttribsOffset";
		this.upd_CharAttribsOffset.Size = new Size(60, 20);
		this.upd_CharAttribsOffset.TabIndex = 14;
		this.upd_CharAttribsOffset.ValueChanged += scb_CharAttribs_ValueChanged;
		// 
		// upd_TilesOffset
		// 
		this.upd_TilesOffset.Hexadecimal = true;
		this.upd_TilesOffset.Location = new Point(492, 132);
		this.upd_TilesOffset.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
		this.upd_TilesOffset.Name = "upd_TilesOffset";
		this.upd_TilesOffset.Size = new Size(60, 20);
		this.upd_TilesOffset.TabIndex = 15;
		this.upd_TilesOffset.ValueChanged += scb_Tiles_ValueChanged;
		// 
		// upd_MapOffset
		// 
		this.upd_MapOffset.Hexadecimal = true;
		this.upd_MapOffset.Location = new Point(492, 172);
		this.upd_MapOffset.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
		this.upd_MapOffset.Name = "upd_MapOffset";
		this.upd_MapOffset.Size = new Size(60, 20);
		this.upd_MapOffset.TabIndex = 16;
		this.upd_MapOffset.ValueChanged += scb_Map_ValueChanged;
		// 
		// lbl_CharAttribsOffset
		// 
		this.lbl_CharAttribsOffset.AutoSize = true;
		this.lbl_CharAttribsOffset.Location = new Point(448, 92);
		this.lbl_CharAttribsOffset.Name = "lbl_CharAttribsOffset";
		this.lbl_CharAttribsOffset.Size = new Size(35, 13);
		this.lbl_CharAttribsOffset.TabIndex = 17;
		this.lbl_CharAttribsOffset.Text = "Offset";
		// 
		// lbl_TilesOffset
		// 
		this.lbl_TilesOffset.AutoSize = true;
		this.lbl_TilesOffset.Location = new Point(448, 132);
		this.lbl_TilesOffset.Name = "lbl_TilesOffset";
		this.lbl_TilesOffset.Size = new Size(35, 13);
		this.lbl_TilesOffset.TabIndex = 18;
		this.lbl_TilesOffset.Text = "Offset";
		// 
		// lbl_MapOffset
		// 
		this.lbl_MapOffset.AutoSize = true;
		this.lbl_MapOffset.Location = new Point(448, 172);
		this.lbl_MapOffset.Name = "lbl_MapOffset";
		this.lbl_MapOffset.Size = new Size(35, 13);
		this.lbl_MapOffset.TabIndex = 19;
		this.lbl_MapOffset.Text = "Offset";
		// 
		// dlg_OpenFile
		// 
		this.dlg_OpenFile.AutoUpgradeEnabled = false;
		this.dlg_OpenFile.Filter = "VICE snapshot files (*.vsf)|*.vsf|Any file|*.*";
		this.dlg_OpenFile.ShowReadOnly = true;
		this.dlg_OpenFile.Title = "Open VICE Snapshot File";
		// 
		// cbx_MapDataFormat
		// 
		this.cbx_MapDataFormat.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cbx_MapDataFormat.FormattingEnabled = true;
		this.cbx_MapDataFormat.Items.AddRange(new object[] { "LRTB", "LRBT", "RLTB", "RLBT", "TBLR", "TBRL", "BTLR", "BTRL" });
		this.cbx_MapDataFormat.Location = new Point(100, 304);
		this.cbx_MapDataFormat.Name = "cbx_MapDataFormat";
		this.cbx_MapDataFormat.Size = new Size(92, 21);
		this.cbx_MapDataFormat.TabIndex = 20;
		this.cbx_MapDataFormat.SelectedIndexChanged += cbx_MapDataFormat_SelectedIndexChanged;
		// 
		// lbl_MapDataFormat
		// 
		this.lbl_MapDataFormat.AutoSize = true;
		this.lbl_MapDataFormat.Location = new Point(4, 308);
		this.lbl_MapDataFormat.Name = "lbl_MapDataFormat";
		this.lbl_MapDataFormat.Size = new Size(89, 13);
		this.lbl_MapDataFormat.TabIndex = 21;
		this.lbl_MapDataFormat.Text = "Map Data Format";
		// 
		// lbl_TileDataFormat
		// 
		this.lbl_TileDataFormat.AutoSize = true;
		this.lbl_TileDataFormat.Location = new Point(4, 280);
		this.lbl_TileDataFormat.Name = "lbl_TileDataFormat";
		this.lbl_TileDataFormat.Size = new Size(85, 13);
		this.lbl_TileDataFormat.TabIndex = 22;
		this.lbl_TileDataFormat.Text = "Tile Data Format";
		// 
		// cbx_TileDataFormat
		// 
		this.cbx_TileDataFormat.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cbx_TileDataFormat.FormattingEnabled = true;
		this.cbx_TileDataFormat.Items.AddRange(new object[] { "LRTB", "LRBT", "RLTB", "RLBT", "TBLR", "TBRL", "BTLR", "BTRL" });
		this.cbx_TileDataFormat.Location = new Point(100, 276);
		this.cbx_TileDataFormat.Name = "cbx_TileDataFormat";
		this.cbx_TileDataFormat.Size = new Size(92, 21);
		this.cbx_TileDataFormat.TabIndex = 23;
		this.cbx_TileDataFormat.SelectedIndexChanged += cbx_TileDataFormat_SelectedIndexChanged;
		// 
		// lbl_MapCipherXor
		// 
		this.lbl_MapCipherXor.AutoSize = true;
		this.lbl_MapCipherXor.Location = new Point(4, 348);
		this.lbl_MapCipherXor.Name = "lbl_MapCipherXor";
		this.lbl_MapCipherXor.Size = new Size(119, 13);
		this.lbl_MapCipherXor.TabIndex = 25;
		this.lbl_MapCipherXor.Text = "Map Data Cipher : XOR";
		// 
		// dlg_SaveDump
		// 
		this.dlg_SaveDump.AutoUpgradeEnabled = false;
		this.dlg_SaveDump.DefaultExt = "bin";
		this.dlg_SaveDump.FileName = "Untitled.bin";
		this.dlg_SaveDump.Filter = "Binary Files (*.bin)|*.bin";
		this.dlg_SaveDump.Title = "Save Binary File";
		// 
		// lbl_MapCipherRor
		// 
		this.lbl_MapCipherRor.AutoSize = true;
		this.lbl_MapCipherRor.Location = new Point(4, 376);
		this.lbl_MapCipherRor.Name = "lbl_MapCipherRor";
		this.lbl_MapCipherRor.Size = new Size(120, 13);
		this.lbl_MapCipherRor.TabIndex = 26;
		this.lbl_MapCipherRor.Text = "Map Data Cipher : ROR";
		// 
		// upd_MapCipherRor
		// 
		this.upd_MapCipherRor.Location = new Point(132, 372);
		this.upd_MapCipherRor.Maximum = new decimal(new int[] { 7, 0, 0, 0 });
		this.upd_MapCipherRor.Name = "upd_MapCipherRor";
		this.upd_MapCipherRor.Size = new Size(60, 20);
		this.upd_MapCipherRor.TabIndex = 27;
		this.upd_MapCipherRor.ValueChanged += upd_MapCipherRor_ValueChanged;
		// 
		// upd_MapCipherXor
		// 
		this.upd_MapCipherXor.Hexadecimal = true;
		this.upd_MapCipherXor.Location = new Point(132, 344);
		this.upd_MapCipherXor.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
		this.upd_MapCipherXor.Name = "upd_MapCipherXor";
		this.upd_MapCipherXor.Size = new Size(60, 20);
		this.upd_MapCipherXor.TabIndex = 28;
		this.upd_MapCipherXor.ValueChanged += upd_MapCipherXor_ValueChanged;
		// 
		// FormImportVice
		// 
		this.AutoScaleDimensions = new SizeF(6, 13);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(557, 406);
		this.Controls.Add(this.upd_MapCipherXor);
		this.Controls.Add(this.upd_MapCipherRor);
		this.Controls.Add(this.lbl_MapCipherRor);
		this.Controls.Add(this.lbl_MapCipherXor);
		this.Controls.Add(this.cbx_TileDataFormat);
		this.Controls.Add(this.lbl_TileDataFormat);
		this.Controls.Add(this.lbl_MapDataFormat);
		this.Controls.Add(this.cbx_MapDataFormat);
		this.Controls.Add(this.lbl_MapOffset);
		this.Controls.Add(this.lbl_TilesOffset);
		this.Controls.Add(this.lbl_CharAttribsOffset);
		this.Controls.Add(this.upd_MapOffset);
		this.Controls.Add(this.upd_TilesOffset);
		this.Controls.Add(this.upd_CharAttribsOffset);
		this.Controls.Add(this.lbl_MapHeight);
		this.Controls.Add(this.lbl_MapWidth);
		this.Controls.Add(this.upd_MapHeight);
		this.Controls.Add(this.upd_MapWidth);
		this.Controls.Add(this.btn_Ok);
		this.Controls.Add(this.lbl_Map);
		this.Controls.Add(this.lbl_Tiles);
		this.Controls.Add(this.lbl_CharAttribs);
		this.Controls.Add(this.lbl_Chars);
		this.Controls.Add(this.scb_Map);
		this.Controls.Add(this.scb_Tiles);
		this.Controls.Add(this.scb_CharAttribs);
		this.Controls.Add(this.scb_Chars);
		this.Controls.Add(this.menuStrip1);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.Icon = (Icon)resources.GetObject("$this.Icon");
		this.MainMenuStrip = this.menuStrip1;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FormImportVice";
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "CharPad - Snapshot Ripper";
		this.Shown += FormImportVice_Shown;
		this.FormClosing += FormImportVice_FormClosing;
		this.menuStrip1.ResumeLayout(false);
		this.menuStrip1.PerformLayout();
		((ISupportInitialize)this.upd_MapWidth).EndInit();
		((ISupportInitialize)this.upd_MapHeight).EndInit();
		((ISupportInitialize)this.upd_CharAttribsOffset).EndInit();
		((ISupportInitialize)this.upd_TilesOffset).EndInit();
		((ISupportInitialize)this.upd_MapOffset).EndInit();
		((ISupportInitialize)this.upd_MapCipherRor).EndInit();
		((ISupportInitialize)this.upd_MapCipherXor).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// Reads every control as it stands at close. After ResetControls the format indexes are 0..7,
	/// never -1.
	/// </summary>
	private void FormImportVice_FormClosing(object sender, FormClosingEventArgs e)
	{
		// save config
		rc_addr_chars = (uint)scb_Chars.Value;
		rc_addr_charattribs = (uint)scb_CharAttribs.Value;
		rc_ofst_charattribs = (uint)upd_CharAttribsOffset.Value;
		rc_addr_tiles = (uint)scb_Tiles.Value;
		rc_ofst_tiles = (uint)upd_TilesOffset.Value;
		rc_addr_map = (uint)scb_Map.Value;
		rc_ofst_map = (uint)upd_MapOffset.Value;
		rc_map_wid = (uint)upd_MapWidth.Value;
		rc_map_hei = (uint)upd_MapHeight.Value;
		rc_tile_format = (uint)cbx_TileDataFormat.SelectedIndex;
		rc_map_format = (uint)cbx_MapDataFormat.SelectedIndex;
		rc_map_cipher_xor = (uint)upd_MapCipherXor.Value;
		rc_map_cipher_ror = (uint)upd_MapCipherRor.Value;

		this.mnu_ConfigRecall.Enabled = true;
	}

	private void mnu_ConfigReset_Click(object sender, EventArgs e)
	{
		this.ResetControls();
	}

	/// <summary>
	/// noevent stays false here, so each control whose value actually changes fires its handler and
	/// re-rips from the current RAM. Restoring the width and height also resizes the project map.
	/// </summary>
	private void mnu_ConfigRecall_Click(object sender, EventArgs e)
	{
		scb_Chars.Value = (int)rc_addr_chars;
		scb_CharAttribs.Value = (int)rc_addr_charattribs;
		upd_CharAttribsOffset.Value = rc_ofst_charattribs;
		scb_Tiles.Value = (int)rc_addr_tiles;
		upd_TilesOffset.Value = rc_ofst_tiles;
		scb_Map.Value = (int)rc_addr_map;
		upd_MapOffset.Value = rc_ofst_map;
		upd_MapWidth.Value = rc_map_wid;
		upd_MapHeight.Value = rc_map_hei;
		cbx_TileDataFormat.SelectedIndex = (int)rc_tile_format;
		cbx_MapDataFormat.SelectedIndex = (int)rc_map_format;
		upd_MapCipherXor.Value = rc_map_cipher_xor;
		upd_MapCipherRor.Value = rc_map_cipher_ror;
	}

	/// <summary>
	/// Every show returns the controls to their defaults and re-reads the project's tile and colour
	/// modes. Settings from the last close come back only through Recall.
	/// </summary>
	private void FormImportVice_Shown(object sender, EventArgs e)
	{
		this.ResetControls();
		this.ConfigureControls();
		this.UpdateLabels();
	}

	/// <summary>
	/// Attribute controls are live only in colour mode 2, the same mode
	/// scb_CharAttribs_ValueChanged checks before it rips attributes.
	/// </summary>
	private unsafe void ConfigureControls()
	{
		// With the tile system off the project has no tile layer, so the tile controls are
		// greyed out and disabled.
		if (this.prj->TileMode == 0)
		{
			this.lbl_Tiles.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
			this.lbl_TilesOffset.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
			this.scb_Tiles.Enabled = false;
			this.upd_TilesOffset.Enabled = false;
			this.cbx_TileDataFormat.Enabled = false;
		}
		else
		{
			this.lbl_Tiles.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
			this.lbl_TilesOffset.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
			this.scb_Tiles.Enabled = true;
			this.upd_TilesOffset.Enabled = true;
			this.cbx_TileDataFormat.Enabled = true;
		}

		if (this.prj->CharacterColorMode != 2)
		{
			this.lbl_CharAttribs.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
			this.lbl_CharAttribsOffset.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
			this.scb_CharAttribs.Enabled = false;
			this.upd_CharAttribsOffset.Enabled = false;
		}
		else
		{
			this.lbl_CharAttribs.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
			this.lbl_CharAttribsOffset.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
			this.scb_CharAttribs.Enabled = true;
			this.upd_CharAttribsOffset.Enabled = true;
		}
	}

	/// <summary>
	/// Returns the first start index where every seq byte matches buf, or -1. A seq byte of -1
	/// matches anything. For example, with bufsz 100 and seqsz 16, starts 0..84 are tried.
	/// </summary>
	private unsafe int FindSeq(byte* buf, int bufsz, sbyte* seq, int seqsz)
	{
		if (seqsz > bufsz)
			return -1;

		// Scans every start position up to bufsz - seqsz, so a match may end at the last byte.
		for (int i = 0; i <= bufsz - seqsz; i++)
		{
			// Tests the first byte alone before running the full comparison.
			if ((sbyte)buf[i] == *seq || *seq == -1)
			{
				int j;
				int match = 0;
				for (j = 0; j < seqsz && i + j < bufsz; j++)
				{
					if ((sbyte)buf[i + j] == seq[j] || seq[j] == -1)
						++match;
				}
				// Any mismatch rejects this start, and the scan moves on by one byte.
				if (match == seqsz)
					return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Sets every control to its reset position (addresses 0, order LRTB, no cipher, the project's
	/// map size) without ripping: the project keeps its data until a control is moved.
	/// </summary>
	private unsafe void ResetControls()
	{
		this.noevent = true;
		this.scb_Chars.Value = 0;
		this.scb_CharAttribs.Value = 0;
		this.upd_CharAttribsOffset.Value = 0;
		this.scb_Tiles.Value = 0;
		this.upd_TilesOffset.Value = 0;
		this.scb_Map.Value = 0;
		this.upd_MapOffset.Value = 0;
		// The size spinners take the project's own map size, so the reset leaves the map
		// dimensions as they are.
		this.upd_MapWidth.Value = this.prj->Map->Width;
		this.upd_MapHeight.Value = this.prj->Map->Height;
		this.cbx_TileDataFormat.SelectedIndex = 0;
		this.cbx_MapDataFormat.SelectedIndex = 0;
		this.upd_MapCipherXor.Value = 0;
		this.upd_MapCipherRor.Value = 0;
		this.noevent = false;
	}

	/// <summary>
	/// Characters move in 2K steps, so scrollbar 0..31 gives $0000..$F800. The others are 256-byte
	/// pages plus an offset; for example, tiles page $12 with offset $34 shows $1234. The sum stays
	/// within 0..$FFFF.
	/// </summary>
	private void UpdateLabels()
	{
		this.lbl_Chars.Text = "Character Set : $" + (scb_Chars.Value * 0x0800).ToString("X4");
		this.lbl_CharAttribs.Text = "Character Attributes : $" + ((scb_CharAttribs.Value * 0x0100 + (int)upd_CharAttribsOffset.Value) & 0xFFFF).ToString("X4");
		this.lbl_Tiles.Text = "Tile Set : $" + ((scb_Tiles.Value * 0x0100 + (int)upd_TilesOffset.Value) & 0xFFFF).ToString("X4");
		this.lbl_Map.Text = "Map : $" + ((scb_Map.Value * 0x0100 + (int)upd_MapOffset.Value) & 0xFFFF).ToString("X4");
	}

	// The rip rules live in the engine; nothing is ripped while ResetControls sets the controls.
	private unsafe void RipCharData(int addr)
	{
		if (!this.noevent)
			Module1.CharProject_RipChars(this.prj, this.ram, addr);
	}

	private unsafe void RipAttribData(int addr)
	{
		if (!this.noevent)
			Module1.CharProject_RipAttribs(this.prj, this.ram, addr);
	}

	/// <summary>
	/// order is the combo index 0..7, in the list order LRTB through BTRL.
	/// </summary>
	private unsafe void RipTileData(int addr, int order)
	{
		if (!this.noevent)
			Module1.CharProject_RipTiles(this.prj, this.ram, addr, order);
	}

	/// <summary>
	/// xor (0..$FF) and ror (0..7) come straight from their spinners; Module1 decides how to apply
	/// them.
	/// </summary>
	private unsafe void RipMapData(int addr, int order, byte xor, int ror)
	{
		if (!this.noevent)
			Module1.CharProject_RipMap(this.prj, this.ram, addr, order, xor, ror);
	}

	private unsafe void mnu_OpenViceSnapshot_Click(object sender, EventArgs e)
	{
		Stream fileStream = null;

		if (dlg_OpenFile.ShowDialog() == DialogResult.OK)
		{
			fileStream = dlg_OpenFile.OpenFile();
			if (fileStream != null)
			{
				// The whole file is buffered so the module name can be searched for at any
				// position.
				MemoryStream ms = new MemoryStream();
				fileStream.CopyTo(ms);
				fileStream.Close();
				byte[] buf = ms.ToArray();

				// The C64MEM module: a 16-byte zero-padded name, major, minor, a u32 size, then CPU port
				// data, CPU port direction, EXROM and GAME, then the 64K RAM.
				sbyte* name = stackalloc sbyte[16];
				for (int i = 0; i < 16; i++)
					name[i] = i < 6 ? (sbyte)"C64MEM"[i] : (sbyte)0;
				int pos;
				fixed (byte* p = buf)
					pos = this.FindSeq(p, buf.Length, name, 16);

				// After the name come 26 header bytes and then the full 64K. For example, a name
				// found at 100 needs a file of at least 100+26+65536 = 65662 bytes.
				if (pos < 0 || pos + 26 + 65536 > buf.Length)
				{
					MessageBox.Show("The selected file is either unsupported or corrupt.", "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					// Replaces the whole RAM image; a failed load leaves the previous image in
					// place.
					for (int i = 0; i < 65536; i++)
						this.ram[i] = buf[pos + 26 + i];

					// rip everything at the current settings
					this.scb_Chars_ValueChanged(sender, e);
					this.scb_CharAttribs_ValueChanged(sender, e);
					this.scb_Tiles_ValueChanged(sender, e);
					this.scb_Map_ValueChanged(sender, e);
				}
			}
			else
			{
				MessageBox.Show("There was a problem opening the file, please try again.", "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}

	/// <summary>
	/// Resizes first, keeping the height, so the map rip that follows works against the new size.
	/// RedrawAll then forces a full redraw.
	/// </summary>
	private unsafe void upd_MapWidth_ValueChanged(object sender, EventArgs e)
	{
		Module1.TileMap_SetSize(this.prj->Map, (uint)upd_MapWidth.Value, this.prj->Map->Height);
		this.scb_Map_ValueChanged(sender, e);

		this.prj->RedrawAll = 1;
	}

	private unsafe void upd_MapHeight_ValueChanged(object sender, EventArgs e)
	{
		Module1.TileMap_SetSize(this.prj->Map, this.prj->Map->Width, (uint)upd_MapHeight.Value);
		this.scb_Map_ValueChanged(sender, e);

		this.prj->RedrawAll = 1;
	}

	/// <summary>
	/// Characters are addressed in 2K blocks with no offset spinner, so the address is the page
	/// times $800.
	/// </summary>
	private unsafe void scb_Chars_ValueChanged(object sender, EventArgs e)
	{
		this.UpdateLabels();
		this.RipCharData(scb_Chars.Value * 0x0800);

		this.prj->ReRenderChars = 1;
		this.prj->ReRenderTiles = 1;
		this.prj->ReRenderMap = 1;
	}

	/// <summary>
	/// The designer also wires the offset spinner to this handler, and the same is true for tiles
	/// and map. Attributes are ripped only in colour mode 2, but the re-render flags are set in
	/// every mode.
	/// </summary>
	private unsafe void scb_CharAttribs_ValueChanged(object sender, EventArgs e)
	{
		this.UpdateLabels();
		if (this.prj->CharacterColorMode == 2)
			this.RipAttribData(scb_CharAttribs.Value * 0x0100 + (int)upd_CharAttribsOffset.Value);

		this.prj->ReRenderChars = 1;
		this.prj->ReRenderTiles = 1;
		this.prj->ReRenderMap = 1;
	}

	/// <summary>
	/// This handler does not check TileMode; it rips whenever a snapshot is loaded and noevent is
	/// clear.
	/// </summary>
	private unsafe void scb_Tiles_ValueChanged(object sender, EventArgs e)
	{
		this.UpdateLabels();
		int order = cbx_TileDataFormat.SelectedIndex;
		RipTileData(scb_Tiles.Value * 0x0100 + (int)upd_TilesOffset.Value, order);

		this.prj->ReRenderChars = 1;
		this.prj->ReRenderTiles = 1;
		this.prj->ReRenderMap = 1;
	}

	/// <summary>
	/// Called by the scrollbar, the offset spinner, both size handlers and the snapshot load.
	/// </summary>
	private unsafe void scb_Map_ValueChanged(object sender, EventArgs e)
	{
		this.UpdateLabels();
		int order = cbx_MapDataFormat.SelectedIndex;
		byte xor = (byte)upd_MapCipherXor.Value;
		int ror = (int)upd_MapCipherRor.Value;
		RipMapData(scb_Map.Value * 0x0100 + (int)upd_MapOffset.Value, order, xor, ror);

		// Map changes flag only the map, unlike the character, attribute and tile handlers, which
		// flag characters, tiles and map.
		this.prj->ReRenderMap = 1;
	}

	/// <summary>
	/// Repeats the map rip with the new XOR byte and the current order and ROR.
	/// </summary>
	private unsafe void upd_MapCipherXor_ValueChanged(object sender, EventArgs e)
	{
		this.UpdateLabels();
		int order = cbx_MapDataFormat.SelectedIndex;
		byte xor = (byte)upd_MapCipherXor.Value;
		int ror = (int)upd_MapCipherRor.Value;
		RipMapData(scb_Map.Value * 0x0100 + (int)upd_MapOffset.Value, order, xor, ror);

		this.prj->ReRenderMap = 1;
	}

	/// <summary>
	/// Repeats the map rip with the new ROR count.
	/// </summary>
	private unsafe void upd_MapCipherRor_ValueChanged(object sender, EventArgs e)
	{
		this.UpdateLabels();
		int order = cbx_MapDataFormat.SelectedIndex;
		byte xor = (byte)upd_MapCipherXor.Value;
		int ror = (int)upd_MapCipherRor.Value;
		RipMapData(scb_Map.Value * 0x0100 + (int)upd_MapOffset.Value, order, xor, ror);

		this.prj->ReRenderMap = 1;
	}

	/// <summary>
	/// No label update is needed because the format does not change the address. The sum is
	/// computed in decimal and then cast to int.
	/// </summary>
	private unsafe void cbx_TileDataFormat_SelectedIndexChanged(object sender, EventArgs e)
	{
		int order = cbx_TileDataFormat.SelectedIndex;
		RipTileData((int)(scb_Tiles.Value * 0x0100 + upd_TilesOffset.Value), order);

		this.prj->ReRenderTiles = 1;
		this.prj->ReRenderMap = 1;
	}

	private unsafe void cbx_MapDataFormat_SelectedIndexChanged(object sender, EventArgs e)
	{
		int order = cbx_MapDataFormat.SelectedIndex;
		byte xor = (byte)upd_MapCipherXor.Value;
		int ror = (int)upd_MapCipherRor.Value;
		RipMapData(scb_Map.Value * 0x0100 + (int)upd_MapOffset.Value, order, xor, ror);

		this.prj->ReRenderMap = 1;
	}

	private void btn_Ok_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	private void mnu_Exit_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	/// <summary>
	/// Saves whatever the RAM buffer holds, which is all zeros if no snapshot has been loaded.
	/// </summary>
	private void mnu_SaveRAMDump_Click(object sender, EventArgs e)
	{
		Stream fileStream = null;

		if (dlg_SaveDump.ShowDialog() == DialogResult.OK)
		{
			// OpenFile can return null; the stream is closed even when SaveDump throws.
			fileStream = dlg_SaveDump.OpenFile();
			if (fileStream != null)
			{
				try
				{
					this.SaveDump(fileStream);
				}
				finally
				{
					fileStream.Close();
				}
			}
			else
			{
				MessageBox.Show("There was a problem saving the file, please try again.", "CharPad", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}

	/// <summary>
	/// Writes exactly 65536 raw bytes, starting at address 0. Returns false only for a null stream.
	/// </summary>
	private unsafe bool SaveDump(Stream fileStream)
	{
		if (fileStream == null)
		{
			return false;
		}

		for (int i = 0; i < 65536; i++)
		{
			fileStream.WriteByte(this.ram[i]);
		}

		return true;
	}

	/// <summary>
	/// The RAM buffer is freed only on the disposing path. base.Dispose runs even if
	/// ReleaseResources throws.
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
				base.Dispose(disposing);
			}
		}
		else
		{
			base.Dispose(disposing);
		}
	}
}
