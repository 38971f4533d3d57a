namespace CharPad
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnu_FILE = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_NewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_OpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_ImportExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_RawBinaryFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BinaryImportChars = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BinaryExportChars = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BinaryExportCharAttribs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_BinaryImportTiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BinaryExportTiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BinaryExportTileAttribs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_BinaryImportMap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BinaryExportMap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BitmapFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BitmapImportMap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_BitmapExportChars = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BitmapExportTiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_BitmapExportMap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_EmulatorSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ImportViceSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_TextFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ExportTextProjectData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SeuckFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SeuckImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SeuckExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_VIEW = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ViewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ViewCharEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ViewTileEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_ViewCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ViewTiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ViewMap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_EDIT = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Undo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Redo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_ScrollUp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ScrollDown = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ScrollLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ScrollRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_FlipLR = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_FlipTB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ReflectLR = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_ReflectTB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_Negative = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_ReverseOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnu_PixelSwap = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_PixelSwapChrMc1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_PixelSwapChrMc2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_PixelSwapChrTsp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_PixelSwapMc1Mc2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_PixelSwapMc1Tsp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_PixelSwapMc2Tsp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_TOOLS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Compress = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Decompress = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_HELP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_About = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_Cut = new System.Windows.Forms.ToolStripButton();
            this.btn_Copy = new System.Windows.Forms.ToolStripButton();
            this.btn_Paste = new System.Windows.Forms.ToolStripButton();
            this.btn_Undo = new System.Windows.Forms.ToolStripButton();
            this.btn_Redo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_ScrollUp = new System.Windows.Forms.ToolStripButton();
            this.btn_ScrollDown = new System.Windows.Forms.ToolStripButton();
            this.btn_ScrollLeft = new System.Windows.Forms.ToolStripButton();
            this.btn_ScrollRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_FlipLR = new System.Windows.Forms.ToolStripButton();
            this.btn_FlipTB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_ReflectLR = new System.Windows.Forms.ToolStripButton();
            this.btn_ReflectTB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Compress = new System.Windows.Forms.ToolStripButton();
            this.btn_Decompress = new System.Windows.Forms.ToolStripButton();
            this.dlg_OpenProject = new System.Windows.Forms.OpenFileDialog();
            this.dlg_SaveProject = new System.Windows.Forms.SaveFileDialog();
            this.dlg_SaveText = new System.Windows.Forms.SaveFileDialog();
            this.dlg_OpenBinary = new System.Windows.Forms.OpenFileDialog();
            this.dlg_SaveBinary = new System.Windows.Forms.SaveFileDialog();
            this.dlg_SaveBitmap = new System.Windows.Forms.SaveFileDialog();
            this.dlg_OpenSeuck = new System.Windows.Forms.OpenFileDialog();
            this.dlg_SaveSeuck = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_FILE,
            this.mnu_VIEW,
            this.mnu_EDIT,
            this.mnu_TOOLS,
            this.mnu_HELP});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(564, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnu_FILE
            // 
            this.mnu_FILE.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_NewProject,
            this.mnu_OpenProject,
            this.mnu_SaveProjectAs,
            this.toolStripSeparator4,
            this.mnu_ImportExport,
            this.toolStripSeparator9,
            this.mnu_Exit});
            this.mnu_FILE.Name = "mnu_FILE";
            this.mnu_FILE.Size = new System.Drawing.Size(35, 20);
            this.mnu_FILE.Text = "File";
            // 
            // mnu_NewProject
            // 
            this.mnu_NewProject.Name = "mnu_NewProject";
            this.mnu_NewProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mnu_NewProject.Size = new System.Drawing.Size(200, 22);
            this.mnu_NewProject.Text = "New Project...";
            this.mnu_NewProject.Click += new System.EventHandler(this.mnu_NewProject_Click);
            // 
            // mnu_OpenProject
            // 
            this.mnu_OpenProject.Name = "mnu_OpenProject";
            this.mnu_OpenProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnu_OpenProject.Size = new System.Drawing.Size(200, 22);
            this.mnu_OpenProject.Text = "Open Project...";
            this.mnu_OpenProject.Click += new System.EventHandler(this.mnu_OpenProject_Click);
            // 
            // mnu_SaveProjectAs
            // 
            this.mnu_SaveProjectAs.Name = "mnu_SaveProjectAs";
            this.mnu_SaveProjectAs.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnu_SaveProjectAs.Size = new System.Drawing.Size(200, 22);
            this.mnu_SaveProjectAs.Text = "Save Project As...";
            this.mnu_SaveProjectAs.Click += new System.EventHandler(this.mnu_SaveProjectAs_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(197, 6);
            // 
            // mnu_ImportExport
            // 
            this.mnu_ImportExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_RawBinaryFile,
            this.mnu_BitmapFile,
            this.mnu_EmulatorSnapshot,
            this.mnu_TextFile,
            this.mnu_SeuckFile});
            this.mnu_ImportExport.Name = "mnu_ImportExport";
            this.mnu_ImportExport.Size = new System.Drawing.Size(200, 22);
            this.mnu_ImportExport.Text = "Import/Export...";
            // 
            // mnu_RawBinaryFile
            // 
            this.mnu_RawBinaryFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_BinaryImportChars,
            this.mnu_BinaryExportChars,
            this.mnu_BinaryExportCharAttribs,
            this.toolStripSeparator14,
            this.mnu_BinaryImportTiles,
            this.mnu_BinaryExportTiles,
            this.mnu_BinaryExportTileAttribs,
            this.toolStripSeparator15,
            this.mnu_BinaryImportMap,
            this.mnu_BinaryExportMap});
            this.mnu_RawBinaryFile.Name = "mnu_RawBinaryFile";
            this.mnu_RawBinaryFile.Size = new System.Drawing.Size(176, 22);
            this.mnu_RawBinaryFile.Text = "Raw Binary File...";
            // 
            // mnu_BinaryImportChars
            // 
            this.mnu_BinaryImportChars.Name = "mnu_BinaryImportChars";
            this.mnu_BinaryImportChars.Size = new System.Drawing.Size(239, 22);
            this.mnu_BinaryImportChars.Text = "Import Character Set...";
            this.mnu_BinaryImportChars.Click += new System.EventHandler(this.mnu_BinaryImportChars_Click);
            // 
            // mnu_BinaryExportChars
            // 
            this.mnu_BinaryExportChars.Name = "mnu_BinaryExportChars";
            this.mnu_BinaryExportChars.Size = new System.Drawing.Size(239, 22);
            this.mnu_BinaryExportChars.Text = "Export Character Set...";
            this.mnu_BinaryExportChars.Click += new System.EventHandler(this.mnu_BinaryExportChars_Click);
            // 
            // mnu_BinaryExportCharAttribs
            // 
            this.mnu_BinaryExportCharAttribs.Name = "mnu_BinaryExportCharAttribs";
            this.mnu_BinaryExportCharAttribs.Size = new System.Drawing.Size(239, 22);
            this.mnu_BinaryExportCharAttribs.Text = "Export Character Set Attributes...";
            this.mnu_BinaryExportCharAttribs.Click += new System.EventHandler(this.mnu_BinaryExportCharAttribs_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(236, 6);
            // 
            // mnu_BinaryImportTiles
            // 
            this.mnu_BinaryImportTiles.Name = "mnu_BinaryImportTiles";
            this.mnu_BinaryImportTiles.Size = new System.Drawing.Size(239, 22);
            this.mnu_BinaryImportTiles.Text = "Import Tile Set...";
            this.mnu_BinaryImportTiles.Click += new System.EventHandler(this.mnu_BinaryImportTiles_Click);
            // 
            // mnu_BinaryExportTiles
            // 
            this.mnu_BinaryExportTiles.Name = "mnu_BinaryExportTiles";
            this.mnu_BinaryExportTiles.Size = new System.Drawing.Size(239, 22);
            this.mnu_BinaryExportTiles.Text = "Export Tile Set...";
            this.mnu_BinaryExportTiles.Click += new System.EventHandler(this.mnu_BinaryExportTiles_Click);
            // 
            // mnu_BinaryExportTileAttribs
            // 
            this.mnu_BinaryExportTileAttribs.Name = "mnu_BinaryExportTileAttribs";
            this.mnu_BinaryExportTileAttribs.Size = new System.Drawing.Size(239, 22);
            this.mnu_BinaryExportTileAttribs.Text = "Export Tile Set Attributes...";
            this.mnu_BinaryExportTileAttribs.Click += new System.EventHandler(this.mnu_BinaryExportTileAttribs_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(236, 6);
            // 
            // mnu_BinaryImportMap
            // 
            this.mnu_BinaryImportMap.Name = "mnu_BinaryImportMap";
            this.mnu_BinaryImportMap.Size = new System.Drawing.Size(239, 22);
            this.mnu_BinaryImportMap.Text = "Import Map...";
            this.mnu_BinaryImportMap.Click += new System.EventHandler(this.mnu_BinaryImportMap_Click);
            // 
            // mnu_BinaryExportMap
            // 
            this.mnu_BinaryExportMap.Name = "mnu_BinaryExportMap";
            this.mnu_BinaryExportMap.Size = new System.Drawing.Size(239, 22);
            this.mnu_BinaryExportMap.Text = "Export Map...";
            this.mnu_BinaryExportMap.Click += new System.EventHandler(this.mnu_BinaryExportMap_Click);
            // 
            // mnu_BitmapFile
            // 
            this.mnu_BitmapFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_BitmapImportMap,
            this.toolStripSeparator16,
            this.mnu_BitmapExportChars,
            this.mnu_BitmapExportTiles,
            this.mnu_BitmapExportMap});
            this.mnu_BitmapFile.Name = "mnu_BitmapFile";
            this.mnu_BitmapFile.Size = new System.Drawing.Size(176, 22);
            this.mnu_BitmapFile.Text = "Bitmap Image...";
            // 
            // mnu_BitmapImportMap
            // 
            this.mnu_BitmapImportMap.Name = "mnu_BitmapImportMap";
            this.mnu_BitmapImportMap.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I)));
            this.mnu_BitmapImportMap.Size = new System.Drawing.Size(188, 22);
            this.mnu_BitmapImportMap.Text = "Import Map...";
            this.mnu_BitmapImportMap.Click += new System.EventHandler(this.mnu_BitmapImportMap_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(185, 6);
            // 
            // mnu_BitmapExportChars
            // 
            this.mnu_BitmapExportChars.Name = "mnu_BitmapExportChars";
            this.mnu_BitmapExportChars.Size = new System.Drawing.Size(188, 22);
            this.mnu_BitmapExportChars.Text = "Export Character Set...";
            this.mnu_BitmapExportChars.Click += new System.EventHandler(this.mnu_BitmapExportChars_Click);
            // 
            // mnu_BitmapExportTiles
            // 
            this.mnu_BitmapExportTiles.Name = "mnu_BitmapExportTiles";
            this.mnu_BitmapExportTiles.Size = new System.Drawing.Size(188, 22);
            this.mnu_BitmapExportTiles.Text = "Export Tile Set...";
            this.mnu_BitmapExportTiles.Click += new System.EventHandler(this.mnu_BitmapExportTiles_Click);
            // 
            // mnu_BitmapExportMap
            // 
            this.mnu_BitmapExportMap.Name = "mnu_BitmapExportMap";
            this.mnu_BitmapExportMap.Size = new System.Drawing.Size(188, 22);
            this.mnu_BitmapExportMap.Text = "Export Map...";
            this.mnu_BitmapExportMap.Click += new System.EventHandler(this.mnu_BitmapExportMap_Click);
            // 
            // mnu_EmulatorSnapshot
            // 
            this.mnu_EmulatorSnapshot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ImportViceSnapshot});
            this.mnu_EmulatorSnapshot.Name = "mnu_EmulatorSnapshot";
            this.mnu_EmulatorSnapshot.Size = new System.Drawing.Size(176, 22);
            this.mnu_EmulatorSnapshot.Text = "Emulator Snapshot...";
            // 
            // mnu_ImportViceSnapshot
            // 
            this.mnu_ImportViceSnapshot.Name = "mnu_ImportViceSnapshot";
            this.mnu_ImportViceSnapshot.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.V)));
            this.mnu_ImportViceSnapshot.Size = new System.Drawing.Size(226, 22);
            this.mnu_ImportViceSnapshot.Text = "Import VICE Snapshot...";
            this.mnu_ImportViceSnapshot.Click += new System.EventHandler(this.mnu_ImportViceSnapshot_Click);
            // 
            // mnu_TextFile
            // 
            this.mnu_TextFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ExportTextProjectData});
            this.mnu_TextFile.Name = "mnu_TextFile";
            this.mnu_TextFile.Size = new System.Drawing.Size(176, 22);
            this.mnu_TextFile.Text = "Text File...";
            // 
            // mnu_ExportTextProjectData
            // 
            this.mnu_ExportTextProjectData.Name = "mnu_ExportTextProjectData";
            this.mnu_ExportTextProjectData.Size = new System.Drawing.Size(280, 22);
            this.mnu_ExportTextProjectData.Text = "Export Project Data as Text (asm listing)...";
            this.mnu_ExportTextProjectData.Click += new System.EventHandler(this.mnu_ExportTextProjectData_Click);
            // 
            // mnu_SeuckFile
            // 
            this.mnu_SeuckFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_SeuckImport,
            this.mnu_SeuckExport});
            this.mnu_SeuckFile.Name = "mnu_SeuckFile";
            this.mnu_SeuckFile.Size = new System.Drawing.Size(176, 22);
            this.mnu_SeuckFile.Text = "Seuck File...";
            // 
            // mnu_SeuckImport
            // 
            this.mnu_SeuckImport.Name = "mnu_SeuckImport";
            this.mnu_SeuckImport.Size = new System.Drawing.Size(222, 22);
            this.mnu_SeuckImport.Text = "Import Background Data File...";
            this.mnu_SeuckImport.Click += new System.EventHandler(this.mnu_SeuckImport_Click);
            // 
            // mnu_SeuckExport
            // 
            this.mnu_SeuckExport.Name = "mnu_SeuckExport";
            this.mnu_SeuckExport.Size = new System.Drawing.Size(222, 22);
            this.mnu_SeuckExport.Text = "Export Background Data File...";
            this.mnu_SeuckExport.Click += new System.EventHandler(this.mnu_SeuckExport_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(197, 6);
            // 
            // mnu_Exit
            // 
            this.mnu_Exit.Name = "mnu_Exit";
            this.mnu_Exit.Size = new System.Drawing.Size(200, 22);
            this.mnu_Exit.Text = "Exit";
            this.mnu_Exit.Click += new System.EventHandler(this.mnu_Exit_Click);
            // 
            // mnu_VIEW
            // 
            this.mnu_VIEW.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_ViewProject,
            this.mnu_ViewCharEditor,
            this.mnu_ViewTileEditor,
            this.toolStripSeparator12,
            this.mnu_ViewCharset,
            this.mnu_ViewTiles,
            this.mnu_ViewMap});
            this.mnu_VIEW.Name = "mnu_VIEW";
            this.mnu_VIEW.Size = new System.Drawing.Size(41, 20);
            this.mnu_VIEW.Text = "View";
            // 
            // mnu_ViewProject
            // 
            this.mnu_ViewProject.Name = "mnu_ViewProject";
            this.mnu_ViewProject.Size = new System.Drawing.Size(153, 22);
            this.mnu_ViewProject.Text = "Project Palette";
            this.mnu_ViewProject.Click += new System.EventHandler(this.mnu_ViewProject_Click);
            // 
            // mnu_ViewCharEditor
            // 
            this.mnu_ViewCharEditor.Name = "mnu_ViewCharEditor";
            this.mnu_ViewCharEditor.Size = new System.Drawing.Size(153, 22);
            this.mnu_ViewCharEditor.Text = "Character Editor";
            this.mnu_ViewCharEditor.Click += new System.EventHandler(this.mnu_ViewCharEditor_Click);
            // 
            // mnu_ViewTileEditor
            // 
            this.mnu_ViewTileEditor.Name = "mnu_ViewTileEditor";
            this.mnu_ViewTileEditor.Size = new System.Drawing.Size(153, 22);
            this.mnu_ViewTileEditor.Text = "Tile Editor";
            this.mnu_ViewTileEditor.Click += new System.EventHandler(this.mnu_ViewTileEditor_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(150, 6);
            // 
            // mnu_ViewCharset
            // 
            this.mnu_ViewCharset.Name = "mnu_ViewCharset";
            this.mnu_ViewCharset.Size = new System.Drawing.Size(153, 22);
            this.mnu_ViewCharset.Text = "Character Set";
            this.mnu_ViewCharset.Click += new System.EventHandler(this.mnu_ViewCharset_Click);
            // 
            // mnu_ViewTiles
            // 
            this.mnu_ViewTiles.Name = "mnu_ViewTiles";
            this.mnu_ViewTiles.Size = new System.Drawing.Size(153, 22);
            this.mnu_ViewTiles.Text = "Tile Set";
            this.mnu_ViewTiles.Click += new System.EventHandler(this.mnu_ViewTiles_Click);
            // 
            // mnu_ViewMap
            // 
            this.mnu_ViewMap.Name = "mnu_ViewMap";
            this.mnu_ViewMap.Size = new System.Drawing.Size(153, 22);
            this.mnu_ViewMap.Text = "Map";
            this.mnu_ViewMap.Click += new System.EventHandler(this.mnu_ViewMap_Click);
            // 
            // mnu_EDIT
            // 
            this.mnu_EDIT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Undo,
            this.mnu_Redo,
            this.toolStripSeparator1,
            this.mnu_SelectAll,
            this.toolStripSeparator5,
            this.mnu_Clear,
            this.mnu_Cut,
            this.mnu_Copy,
            this.mnu_Paste,
            this.toolStripSeparator6,
            this.mnu_ScrollUp,
            this.mnu_ScrollDown,
            this.mnu_ScrollLeft,
            this.mnu_ScrollRight,
            this.toolStripSeparator7,
            this.mnu_FlipLR,
            this.mnu_FlipTB,
            this.mnu_ReflectLR,
            this.mnu_ReflectTB,
            this.toolStripSeparator8,
            this.mnu_Negative,
            this.toolStripSeparator11,
            this.mnu_ReverseOrder,
            this.toolStripSeparator13,
            this.mnu_PixelSwap});
            this.mnu_EDIT.Name = "mnu_EDIT";
            this.mnu_EDIT.Size = new System.Drawing.Size(37, 20);
            this.mnu_EDIT.Text = "Edit";
            // 
            // mnu_Undo
            // 
            this.mnu_Undo.Name = "mnu_Undo";
            this.mnu_Undo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnu_Undo.Size = new System.Drawing.Size(216, 22);
            this.mnu_Undo.Text = "Undo";
            this.mnu_Undo.Click += new System.EventHandler(this.mnu_Undo_Click);
            // 
            // mnu_Redo
            // 
            this.mnu_Redo.Name = "mnu_Redo";
            this.mnu_Redo.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.Z)));
            this.mnu_Redo.Size = new System.Drawing.Size(216, 22);
            this.mnu_Redo.Text = "Redo";
            this.mnu_Redo.Click += new System.EventHandler(this.mnu_Redo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(213, 6);
            // 
            // mnu_SelectAll
            // 
            this.mnu_SelectAll.Name = "mnu_SelectAll";
            this.mnu_SelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.mnu_SelectAll.Size = new System.Drawing.Size(216, 22);
            this.mnu_SelectAll.Text = "Select All";
            this.mnu_SelectAll.Click += new System.EventHandler(this.mnu_SelectAll_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(213, 6);
            // 
            // mnu_Clear
            // 
            this.mnu_Clear.Name = "mnu_Clear";
            this.mnu_Clear.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnu_Clear.Size = new System.Drawing.Size(216, 22);
            this.mnu_Clear.Text = "Clear";
            this.mnu_Clear.Click += new System.EventHandler(this.mnu_Clear_Click);
            // 
            // mnu_Cut
            // 
            this.mnu_Cut.Name = "mnu_Cut";
            this.mnu_Cut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.mnu_Cut.Size = new System.Drawing.Size(216, 22);
            this.mnu_Cut.Text = "Cut";
            this.mnu_Cut.Click += new System.EventHandler(this.mnu_Cut_Click);
            // 
            // mnu_Copy
            // 
            this.mnu_Copy.Name = "mnu_Copy";
            this.mnu_Copy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnu_Copy.Size = new System.Drawing.Size(216, 22);
            this.mnu_Copy.Text = "Copy";
            this.mnu_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
            // 
            // mnu_Paste
            // 
            this.mnu_Paste.Name = "mnu_Paste";
            this.mnu_Paste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnu_Paste.Size = new System.Drawing.Size(216, 22);
            this.mnu_Paste.Text = "Paste";
            this.mnu_Paste.Click += new System.EventHandler(this.mnu_Paste_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(213, 6);
            // 
            // mnu_ScrollUp
            // 
            this.mnu_ScrollUp.Name = "mnu_ScrollUp";
            this.mnu_ScrollUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.mnu_ScrollUp.Size = new System.Drawing.Size(216, 22);
            this.mnu_ScrollUp.Text = "Scroll Up";
            this.mnu_ScrollUp.Click += new System.EventHandler(this.mnu_ScrollUp_Click);
            // 
            // mnu_ScrollDown
            // 
            this.mnu_ScrollDown.Name = "mnu_ScrollDown";
            this.mnu_ScrollDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.mnu_ScrollDown.Size = new System.Drawing.Size(216, 22);
            this.mnu_ScrollDown.Text = "Scroll Down";
            this.mnu_ScrollDown.Click += new System.EventHandler(this.mnu_ScrollDown_Click);
            // 
            // mnu_ScrollLeft
            // 
            this.mnu_ScrollLeft.Name = "mnu_ScrollLeft";
            this.mnu_ScrollLeft.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.mnu_ScrollLeft.Size = new System.Drawing.Size(216, 22);
            this.mnu_ScrollLeft.Text = "Scroll Left";
            this.mnu_ScrollLeft.Click += new System.EventHandler(this.mnu_ScrollLeft_Click);
            // 
            // mnu_ScrollRight
            // 
            this.mnu_ScrollRight.Name = "mnu_ScrollRight";
            this.mnu_ScrollRight.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.mnu_ScrollRight.Size = new System.Drawing.Size(216, 22);
            this.mnu_ScrollRight.Text = "Scroll Right";
            this.mnu_ScrollRight.Click += new System.EventHandler(this.mnu_ScrollRight_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(213, 6);
            // 
            // mnu_FlipLR
            // 
            this.mnu_FlipLR.Name = "mnu_FlipLR";
            this.mnu_FlipLR.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnu_FlipLR.Size = new System.Drawing.Size(216, 22);
            this.mnu_FlipLR.Text = "Flip Left to Right";
            this.mnu_FlipLR.Click += new System.EventHandler(this.mnu_FlipLR_Click);
            // 
            // mnu_FlipTB
            // 
            this.mnu_FlipTB.Name = "mnu_FlipTB";
            this.mnu_FlipTB.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.mnu_FlipTB.Size = new System.Drawing.Size(216, 22);
            this.mnu_FlipTB.Text = "Flip Top to Bottom";
            this.mnu_FlipTB.Click += new System.EventHandler(this.mnu_FlipTB_Click);
            // 
            // mnu_ReflectLR
            // 
            this.mnu_ReflectLR.Name = "mnu_ReflectLR";
            this.mnu_ReflectLR.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.mnu_ReflectLR.Size = new System.Drawing.Size(216, 22);
            this.mnu_ReflectLR.Text = "Reflect Left to Right";
            this.mnu_ReflectLR.Click += new System.EventHandler(this.mnu_ReflectLR_Click);
            // 
            // mnu_ReflectTB
            // 
            this.mnu_ReflectTB.Name = "mnu_ReflectTB";
            this.mnu_ReflectTB.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.J)));
            this.mnu_ReflectTB.Size = new System.Drawing.Size(216, 22);
            this.mnu_ReflectTB.Text = "Reflect Top to Bottom";
            this.mnu_ReflectTB.Click += new System.EventHandler(this.mnu_ReflectTB_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(213, 6);
            // 
            // mnu_Negative
            // 
            this.mnu_Negative.Name = "mnu_Negative";
            this.mnu_Negative.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
            this.mnu_Negative.Size = new System.Drawing.Size(216, 22);
            this.mnu_Negative.Text = "Negative";
            this.mnu_Negative.Click += new System.EventHandler(this.mnu_Negative_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(213, 6);
            // 
            // mnu_ReverseOrder
            // 
            this.mnu_ReverseOrder.Name = "mnu_ReverseOrder";
            this.mnu_ReverseOrder.Size = new System.Drawing.Size(216, 22);
            this.mnu_ReverseOrder.Text = "Reverse Order";
            this.mnu_ReverseOrder.Click += new System.EventHandler(this.mnu_ReverseOrder_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(213, 6);
            // 
            // mnu_PixelSwap
            // 
            this.mnu_PixelSwap.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_PixelSwapChrMc1,
            this.mnu_PixelSwapChrMc2,
            this.mnu_PixelSwapChrTsp,
            this.mnu_PixelSwapMc1Mc2,
            this.mnu_PixelSwapMc1Tsp,
            this.mnu_PixelSwapMc2Tsp});
            this.mnu_PixelSwap.Name = "mnu_PixelSwap";
            this.mnu_PixelSwap.Size = new System.Drawing.Size(216, 22);
            this.mnu_PixelSwap.Text = "Multi-colour pixel swap...";
            // 
            // mnu_PixelSwapChrMc1
            // 
            this.mnu_PixelSwapChrMc1.Name = "mnu_PixelSwapChrMc1";
            this.mnu_PixelSwapChrMc1.Size = new System.Drawing.Size(227, 22);
            this.mnu_PixelSwapChrMc1.Text = "Char colour < > Multi-colour 1";
            this.mnu_PixelSwapChrMc1.Click += new System.EventHandler(this.mnu_PixelSwapChrMc1_Click);
            // 
            // mnu_PixelSwapChrMc2
            // 
            this.mnu_PixelSwapChrMc2.Name = "mnu_PixelSwapChrMc2";
            this.mnu_PixelSwapChrMc2.Size = new System.Drawing.Size(227, 22);
            this.mnu_PixelSwapChrMc2.Text = "Char colour < > Multi-colour 2";
            this.mnu_PixelSwapChrMc2.Click += new System.EventHandler(this.mnu_PixelSwapChrMc2_Click);
            // 
            // mnu_PixelSwapChrTsp
            // 
            this.mnu_PixelSwapChrTsp.Name = "mnu_PixelSwapChrTsp";
            this.mnu_PixelSwapChrTsp.Size = new System.Drawing.Size(227, 22);
            this.mnu_PixelSwapChrTsp.Text = "Char colour < > Transparent";
            this.mnu_PixelSwapChrTsp.Click += new System.EventHandler(this.mnu_PixelSwapChrTsp_Click);
            // 
            // mnu_PixelSwapMc1Mc2
            // 
            this.mnu_PixelSwapMc1Mc2.Name = "mnu_PixelSwapMc1Mc2";
            this.mnu_PixelSwapMc1Mc2.Size = new System.Drawing.Size(227, 22);
            this.mnu_PixelSwapMc1Mc2.Text = "Multi-colour 1 < > Multi-colour 2";
            this.mnu_PixelSwapMc1Mc2.Click += new System.EventHandler(this.mnu_PixelSwapMc1Mc2_Click);
            // 
            // mnu_PixelSwapMc1Tsp
            // 
            this.mnu_PixelSwapMc1Tsp.Name = "mnu_PixelSwapMc1Tsp";
            this.mnu_PixelSwapMc1Tsp.Size = new System.Drawing.Size(227, 22);
            this.mnu_PixelSwapMc1Tsp.Text = "Multi-colour 1 < > Transparent";
            this.mnu_PixelSwapMc1Tsp.Click += new System.EventHandler(this.mnu_PixelSwapMc1Tsp_Click);
            // 
            // mnu_PixelSwapMc2Tsp
            // 
            this.mnu_PixelSwapMc2Tsp.Name = "mnu_PixelSwapMc2Tsp";
            this.mnu_PixelSwapMc2Tsp.Size = new System.Drawing.Size(227, 22);
            this.mnu_PixelSwapMc2Tsp.Text = "Multi-colour 2 < > Transparent";
            this.mnu_PixelSwapMc2Tsp.Click += new System.EventHandler(this.mnu_PixelSwapMc2Tsp_Click);
            // 
            // mnu_TOOLS
            // 
            this.mnu_TOOLS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Compress,
            this.mnu_Decompress});
            this.mnu_TOOLS.Name = "mnu_TOOLS";
            this.mnu_TOOLS.Size = new System.Drawing.Size(44, 20);
            this.mnu_TOOLS.Text = "Tools";
            // 
            // mnu_Compress
            // 
            this.mnu_Compress.Name = "mnu_Compress";
            this.mnu_Compress.Size = new System.Drawing.Size(159, 22);
            this.mnu_Compress.Text = "Compress Data...";
            this.mnu_Compress.Click += new System.EventHandler(this.mnu_Compress_Click);
            // 
            // mnu_Decompress
            // 
            this.mnu_Decompress.Name = "mnu_Decompress";
            this.mnu_Decompress.Size = new System.Drawing.Size(159, 22);
            this.mnu_Decompress.Text = "Decompress Data";
            this.mnu_Decompress.Click += new System.EventHandler(this.mnu_Decompress_Click);
            // 
            // mnu_HELP
            // 
            this.mnu_HELP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_About});
            this.mnu_HELP.Name = "mnu_HELP";
            this.mnu_HELP.Size = new System.Drawing.Size(40, 20);
            this.mnu_HELP.Text = "Help";
            // 
            // mnu_About
            // 
            this.mnu_About.Name = "mnu_About";
            this.mnu_About.Size = new System.Drawing.Size(115, 22);
            this.mnu_About.Text = "About...";
            this.mnu_About.Click += new System.EventHandler(this.mnu_About_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Cut,
            this.btn_Copy,
            this.btn_Paste,
            this.btn_Undo,
            this.btn_Redo,
            this.toolStripSeparator2,
            this.btn_ScrollUp,
            this.btn_ScrollDown,
            this.btn_ScrollLeft,
            this.btn_ScrollRight,
            this.toolStripSeparator3,
            this.btn_FlipLR,
            this.btn_FlipTB,
            this.toolStripSeparator10,
            this.btn_ReflectLR,
            this.btn_ReflectTB,
            this.toolStripSeparator17,
            this.btn_Compress,
            this.btn_Decompress});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(564, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btn_Cut
            // 
            this.btn_Cut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Cut.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cut.Image")));
            this.btn_Cut.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_Cut.Name = "btn_Cut";
            this.btn_Cut.Size = new System.Drawing.Size(23, 22);
            this.btn_Cut.Text = "Cut";
            this.btn_Cut.ToolTipText = "Cut";
            this.btn_Cut.Click += new System.EventHandler(this.mnu_Cut_Click);
            // 
            // btn_Copy
            // 
            this.btn_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Copy.Image = ((System.Drawing.Image)(resources.GetObject("btn_Copy.Image")));
            this.btn_Copy.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_Copy.Name = "btn_Copy";
            this.btn_Copy.Size = new System.Drawing.Size(23, 22);
            this.btn_Copy.Text = "Copy";
            this.btn_Copy.ToolTipText = "Copy";
            this.btn_Copy.Click += new System.EventHandler(this.mnu_Copy_Click);
            // 
            // btn_Paste
            // 
            this.btn_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Paste.Image = ((System.Drawing.Image)(resources.GetObject("btn_Paste.Image")));
            this.btn_Paste.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_Paste.Name = "btn_Paste";
            this.btn_Paste.Size = new System.Drawing.Size(23, 22);
            this.btn_Paste.Text = "Paste";
            this.btn_Paste.ToolTipText = "Paste";
            this.btn_Paste.Click += new System.EventHandler(this.mnu_Paste_Click);
            // 
            // btn_Undo
            // 
            this.btn_Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Undo.Image = ((System.Drawing.Image)(resources.GetObject("btn_Undo.Image")));
            this.btn_Undo.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_Undo.Name = "btn_Undo";
            this.btn_Undo.Size = new System.Drawing.Size(23, 22);
            this.btn_Undo.Text = "Undo";
            this.btn_Undo.ToolTipText = "Undo";
            this.btn_Undo.Click += new System.EventHandler(this.mnu_Undo_Click);
            // 
            // btn_Redo
            // 
            this.btn_Redo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Redo.Image = ((System.Drawing.Image)(resources.GetObject("btn_Redo.Image")));
            this.btn_Redo.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_Redo.Name = "btn_Redo";
            this.btn_Redo.Size = new System.Drawing.Size(23, 22);
            this.btn_Redo.Text = "Redo";
            this.btn_Redo.ToolTipText = "Redo";
            this.btn_Redo.Click += new System.EventHandler(this.mnu_Redo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_ScrollUp
            // 
            this.btn_ScrollUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ScrollUp.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollUp.Image")));
            this.btn_ScrollUp.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_ScrollUp.Name = "btn_ScrollUp";
            this.btn_ScrollUp.Size = new System.Drawing.Size(23, 22);
            this.btn_ScrollUp.Text = "Scroll Up";
            this.btn_ScrollUp.ToolTipText = "Scroll Up";
            this.btn_ScrollUp.Click += new System.EventHandler(this.mnu_ScrollUp_Click);
            // 
            // btn_ScrollDown
            // 
            this.btn_ScrollDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ScrollDown.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollDown.Image")));
            this.btn_ScrollDown.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_ScrollDown.Name = "btn_ScrollDown";
            this.btn_ScrollDown.Size = new System.Drawing.Size(23, 22);
            this.btn_ScrollDown.Text = "Scroll Down";
            this.btn_ScrollDown.ToolTipText = "Scroll Down";
            this.btn_ScrollDown.Click += new System.EventHandler(this.mnu_ScrollDown_Click);
            // 
            // btn_ScrollLeft
            // 
            this.btn_ScrollLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ScrollLeft.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollLeft.Image")));
            this.btn_ScrollLeft.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_ScrollLeft.Name = "btn_ScrollLeft";
            this.btn_ScrollLeft.Size = new System.Drawing.Size(23, 22);
            this.btn_ScrollLeft.Text = "Scroll Left";
            this.btn_ScrollLeft.ToolTipText = "Scroll Left";
            this.btn_ScrollLeft.Click += new System.EventHandler(this.mnu_ScrollLeft_Click);
            // 
            // btn_ScrollRight
            // 
            this.btn_ScrollRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ScrollRight.Image = ((System.Drawing.Image)(resources.GetObject("btn_ScrollRight.Image")));
            this.btn_ScrollRight.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_ScrollRight.Name = "btn_ScrollRight";
            this.btn_ScrollRight.Size = new System.Drawing.Size(23, 22);
            this.btn_ScrollRight.Text = "Scroll Right";
            this.btn_ScrollRight.ToolTipText = "Scroll Right";
            this.btn_ScrollRight.Click += new System.EventHandler(this.mnu_ScrollRight_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_FlipLR
            // 
            this.btn_FlipLR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_FlipLR.Image = ((System.Drawing.Image)(resources.GetObject("btn_FlipLR.Image")));
            this.btn_FlipLR.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_FlipLR.Name = "btn_FlipLR";
            this.btn_FlipLR.Size = new System.Drawing.Size(23, 22);
            this.btn_FlipLR.Text = "Flip Left to Right";
            this.btn_FlipLR.ToolTipText = "Flip Left to Right";
            this.btn_FlipLR.Click += new System.EventHandler(this.mnu_FlipLR_Click);
            // 
            // btn_FlipTB
            // 
            this.btn_FlipTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_FlipTB.Image = ((System.Drawing.Image)(resources.GetObject("btn_FlipTB.Image")));
            this.btn_FlipTB.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_FlipTB.Name = "btn_FlipTB";
            this.btn_FlipTB.Size = new System.Drawing.Size(23, 22);
            this.btn_FlipTB.Text = "Flip Top to Bottom";
            this.btn_FlipTB.ToolTipText = "Flip Top to Bottom";
            this.btn_FlipTB.Click += new System.EventHandler(this.mnu_FlipTB_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_ReflectLR
            // 
            this.btn_ReflectLR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ReflectLR.Image = ((System.Drawing.Image)(resources.GetObject("btn_ReflectLR.Image")));
            this.btn_ReflectLR.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_ReflectLR.Name = "btn_ReflectLR";
            this.btn_ReflectLR.Size = new System.Drawing.Size(23, 22);
            this.btn_ReflectLR.Text = "Reflect Left to Right";
            this.btn_ReflectLR.ToolTipText = "Reflect Left to Right";
            this.btn_ReflectLR.Click += new System.EventHandler(this.mnu_ReflectLR_Click);
            // 
            // btn_ReflectTB
            // 
            this.btn_ReflectTB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_ReflectTB.Image = ((System.Drawing.Image)(resources.GetObject("btn_ReflectTB.Image")));
            this.btn_ReflectTB.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_ReflectTB.Name = "btn_ReflectTB";
            this.btn_ReflectTB.Size = new System.Drawing.Size(23, 22);
            this.btn_ReflectTB.Text = "Reflect Top to Bottom";
            this.btn_ReflectTB.ToolTipText = "Reflect Top to Bottom";
            this.btn_ReflectTB.Click += new System.EventHandler(this.mnu_ReflectTB_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(6, 25);
            // 
            // btn_Compress
            // 
            this.btn_Compress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Compress.Image = ((System.Drawing.Image)(resources.GetObject("btn_Compress.Image")));
            this.btn_Compress.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_Compress.Name = "btn_Compress";
            this.btn_Compress.Size = new System.Drawing.Size(23, 22);
            this.btn_Compress.Text = "Compress Data";
            this.btn_Compress.Click += new System.EventHandler(this.mnu_Compress_Click);
            // 
            // btn_Decompress
            // 
            this.btn_Decompress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btn_Decompress.Image = ((System.Drawing.Image)(resources.GetObject("btn_Decompress.Image")));
            this.btn_Decompress.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btn_Decompress.Name = "btn_Decompress";
            this.btn_Decompress.Size = new System.Drawing.Size(23, 22);
            this.btn_Decompress.Text = "Decompress Data";
            this.btn_Decompress.Click += new System.EventHandler(this.mnu_Decompress_Click);
            // 
            // dlg_OpenProject
            // 
            this.dlg_OpenProject.AutoUpgradeEnabled = false;
            this.dlg_OpenProject.Filter = "CharPad project files (*.ctm)|*.ctm|Any file|*.*";
            this.dlg_OpenProject.Title = "Open Project File";
            // 
            // dlg_SaveProject
            // 
            this.dlg_SaveProject.AutoUpgradeEnabled = false;
            this.dlg_SaveProject.DefaultExt = "ctm";
            this.dlg_SaveProject.FileName = "Untitled.ctm";
            this.dlg_SaveProject.Filter = "CharPad project files (*.ctm)|*.ctm|Any file|*.*";
            this.dlg_SaveProject.Title = "Save Project File";
            // 
            // dlg_SaveText
            // 
            this.dlg_SaveText.AutoUpgradeEnabled = false;
            this.dlg_SaveText.DefaultExt = "asm";
            this.dlg_SaveText.FileName = "CharPadData.asm";
            this.dlg_SaveText.Filter = "65XX assembly source files (*.asm)|*.asm|Any file|*.*";
            this.dlg_SaveText.Title = "Save Text File";
            // 
            // dlg_OpenBinary
            // 
            this.dlg_OpenBinary.AutoUpgradeEnabled = false;
            this.dlg_OpenBinary.Filter = "Raw binary files (*.bin)|*.bin|Any file|*.*";
            this.dlg_OpenBinary.Title = "Open Binary File";
            // 
            // dlg_SaveBinary
            // 
            this.dlg_SaveBinary.AutoUpgradeEnabled = false;
            this.dlg_SaveBinary.DefaultExt = "bin";
            this.dlg_SaveBinary.FileName = "Untitled.bin";
            this.dlg_SaveBinary.Filter = "Raw binary files (*.bin)|*.bin|Any file|*.*";
            this.dlg_SaveBinary.Title = "Save Binary File";
            // 
            // dlg_SaveBitmap
            // 
            this.dlg_SaveBitmap.AutoUpgradeEnabled = false;
            this.dlg_SaveBitmap.DefaultExt = "png";
            this.dlg_SaveBitmap.FileName = "Untitled.png";
            this.dlg_SaveBitmap.Filter = "PNG image files (*.png)|*.png|Any file|*.*";
            this.dlg_SaveBitmap.Title = "Save Bitmap Image";
            // 
            // dlg_OpenSeuck
            // 
            this.dlg_OpenSeuck.AutoUpgradeEnabled = false;
            this.dlg_OpenSeuck.DefaultExt = "B";
            this.dlg_OpenSeuck.Filter = "SEUCK background files (*.b)|*.b|Any file|*.*";
            this.dlg_OpenSeuck.Title = "Open SEUCK Background File";
            // 
            // dlg_SaveSeuck
            // 
            this.dlg_SaveSeuck.AutoUpgradeEnabled = false;
            this.dlg_SaveSeuck.DefaultExt = "B";
            this.dlg_SaveSeuck.FileName = "UNTITLED.B";
            this.dlg_SaveSeuck.Filter = "SEUCK background files (*.b)|*.b|Any file|*.*";
            this.dlg_SaveSeuck.Title = "Save SEUCK Background File";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 441);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CharPad";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.MdiChildActivate += new System.EventHandler(this.Form1_MdiChildActivate);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnu_FILE;
        private System.Windows.Forms.ToolStripMenuItem mnu_NewProject;
        private System.Windows.Forms.ToolStripMenuItem mnu_OpenProject;
        private System.Windows.Forms.ToolStripMenuItem mnu_SaveProjectAs;
        private System.Windows.Forms.ToolStripMenuItem mnu_ImportExport;
        private System.Windows.Forms.ToolStripMenuItem mnu_RawBinaryFile;
        private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportChars;
        private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportChars;
        private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportCharAttribs;
        private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportTiles;
        private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportTiles;
        private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportTileAttribs;
        private System.Windows.Forms.ToolStripMenuItem mnu_BinaryImportMap;
        private System.Windows.Forms.ToolStripMenuItem mnu_BinaryExportMap;
        private System.Windows.Forms.ToolStripMenuItem mnu_BitmapFile;
        private System.Windows.Forms.ToolStripMenuItem mnu_BitmapImportMap;
        private System.Windows.Forms.ToolStripMenuItem mnu_BitmapExportChars;
        private System.Windows.Forms.ToolStripMenuItem mnu_BitmapExportTiles;
        private System.Windows.Forms.ToolStripMenuItem mnu_BitmapExportMap;
        private System.Windows.Forms.ToolStripMenuItem mnu_EmulatorSnapshot;
        private System.Windows.Forms.ToolStripMenuItem mnu_ImportViceSnapshot;
        private System.Windows.Forms.ToolStripMenuItem mnu_TextFile;
        private System.Windows.Forms.ToolStripMenuItem mnu_ExportTextProjectData;
        private System.Windows.Forms.ToolStripMenuItem mnu_SeuckFile;
        private System.Windows.Forms.ToolStripMenuItem mnu_SeuckImport;
        private System.Windows.Forms.ToolStripMenuItem mnu_SeuckExport;
        private System.Windows.Forms.ToolStripMenuItem mnu_Exit;
        private System.Windows.Forms.ToolStripMenuItem mnu_VIEW;
        private System.Windows.Forms.ToolStripMenuItem mnu_ViewProject;
        private System.Windows.Forms.ToolStripMenuItem mnu_ViewCharset;
        private System.Windows.Forms.ToolStripMenuItem mnu_ViewTiles;
        private System.Windows.Forms.ToolStripMenuItem mnu_ViewMap;
        private System.Windows.Forms.ToolStripMenuItem mnu_ViewCharEditor;
        private System.Windows.Forms.ToolStripMenuItem mnu_ViewTileEditor;
        private System.Windows.Forms.ToolStripMenuItem mnu_EDIT;
        private System.Windows.Forms.ToolStripMenuItem mnu_Undo;
        private System.Windows.Forms.ToolStripMenuItem mnu_Redo;
        private System.Windows.Forms.ToolStripMenuItem mnu_SelectAll;
        private System.Windows.Forms.ToolStripMenuItem mnu_Clear;
        private System.Windows.Forms.ToolStripMenuItem mnu_Cut;
        private System.Windows.Forms.ToolStripMenuItem mnu_Copy;
        private System.Windows.Forms.ToolStripMenuItem mnu_Paste;
        private System.Windows.Forms.ToolStripMenuItem mnu_ReverseOrder;
        private System.Windows.Forms.ToolStripMenuItem mnu_ScrollUp;
        private System.Windows.Forms.ToolStripMenuItem mnu_ScrollDown;
        private System.Windows.Forms.ToolStripMenuItem mnu_ScrollLeft;
        private System.Windows.Forms.ToolStripMenuItem mnu_ScrollRight;
        private System.Windows.Forms.ToolStripMenuItem mnu_FlipLR;
        private System.Windows.Forms.ToolStripMenuItem mnu_FlipTB;
        private System.Windows.Forms.ToolStripMenuItem mnu_ReflectLR;
        private System.Windows.Forms.ToolStripMenuItem mnu_ReflectTB;
        private System.Windows.Forms.ToolStripMenuItem mnu_Negative;
        private System.Windows.Forms.ToolStripMenuItem mnu_PixelSwap;
        private System.Windows.Forms.ToolStripMenuItem mnu_PixelSwapChrMc1;
        private System.Windows.Forms.ToolStripMenuItem mnu_PixelSwapChrMc2;
        private System.Windows.Forms.ToolStripMenuItem mnu_PixelSwapChrTsp;
        private System.Windows.Forms.ToolStripMenuItem mnu_PixelSwapMc1Mc2;
        private System.Windows.Forms.ToolStripMenuItem mnu_PixelSwapMc1Tsp;
        private System.Windows.Forms.ToolStripMenuItem mnu_PixelSwapMc2Tsp;
        private System.Windows.Forms.ToolStripMenuItem mnu_TOOLS;
        private System.Windows.Forms.ToolStripMenuItem mnu_Compress;
        private System.Windows.Forms.ToolStripMenuItem mnu_Decompress;
        private System.Windows.Forms.ToolStripMenuItem mnu_HELP;
        private System.Windows.Forms.ToolStripMenuItem mnu_About;
        private System.Windows.Forms.ToolStripButton btn_Cut;
        private System.Windows.Forms.ToolStripButton btn_Copy;
        private System.Windows.Forms.ToolStripButton btn_Paste;
        private System.Windows.Forms.ToolStripButton btn_Undo;
        private System.Windows.Forms.ToolStripButton btn_Redo;
        private System.Windows.Forms.ToolStripButton btn_ScrollUp;
        private System.Windows.Forms.ToolStripButton btn_ScrollDown;
        private System.Windows.Forms.ToolStripButton btn_ScrollLeft;
        private System.Windows.Forms.ToolStripButton btn_ScrollRight;
        private System.Windows.Forms.ToolStripButton btn_FlipLR;
        private System.Windows.Forms.ToolStripButton btn_FlipTB;
        private System.Windows.Forms.ToolStripButton btn_ReflectLR;
        private System.Windows.Forms.ToolStripButton btn_ReflectTB;
        private System.Windows.Forms.ToolStripButton btn_Compress;
        private System.Windows.Forms.ToolStripButton btn_Decompress;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.OpenFileDialog dlg_OpenProject;
        private System.Windows.Forms.SaveFileDialog dlg_SaveProject;
        private System.Windows.Forms.OpenFileDialog dlg_OpenBinary;
        private System.Windows.Forms.SaveFileDialog dlg_SaveBinary;
        private System.Windows.Forms.SaveFileDialog dlg_SaveText;
        private System.Windows.Forms.SaveFileDialog dlg_SaveBitmap;
        private System.Windows.Forms.OpenFileDialog dlg_OpenSeuck;
        private System.Windows.Forms.SaveFileDialog dlg_SaveSeuck;
        private System.Windows.Forms.Timer timer1;
    }
}
