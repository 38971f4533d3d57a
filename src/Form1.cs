/*
 * Runs the main editor window. It owns one native project and four more native objects through raw
 * pointers, and it creates the MDI child windows, each of which gets the same project pointer.
 * Menu and toolbar commands call native CharProject, CharArray, TileArray and TileMap functions.
 * Instead of redrawing, they set flag fields on the project (RedrawAll, ResetStates,
 * ReRenderChars, ReRenderTiles, ReRenderMap). timer1_Tick polls those flags, refreshes the
 * affected windows and clears each flag. Replacing the project pointer takes a fixed order: stop
 * the timer, dispose the child windows, delete the old project, adopt the new one, recreate the
 * windows and restart the timer.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using static CharPad.Module1;

namespace CharPad
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The native project every child window is built with. New Project and the bitmap import
        /// replace this pointer, so the child windows must be recreated whenever it changes.
        /// </summary>
        private unsafe C64_CharProject* project1;
        /// <summary>
        /// These four native objects are allocated in the constructor and freed in Dispose; nothing
        /// else in this class reads them.
        /// </summary>
        private unsafe C64_CharArray* charcopier;
        private unsafe C64_TileArray* tilecopier;
        private unsafe C64_TileMap* mapcopier;
        private unsafe C64_XTileArray* xtilecopier;
        /// <summary>
        /// Child windows, filled by CreateChildForms and disposed by DestroyChildForms. The fields
        /// keep their references after disposal.
        /// </summary>
        private FormProject formProject;
        private FormCharEdit formCharEdit;
        private FormTileEdit formTileEdit;
        private FormCharset formChars;
        private FormTiles formTiles;
        private FormMap formMap;
        private FormImportVice formImportVice;
        /// <summary>
        /// Prefix of the window title and the caption of every message box shown through it.
        /// </summary>
        private string appName;
        /// <summary>
        /// Tile mode that UpdateForm last applied to the tile windows' visibility. The tile windows
        /// are shown or hidden only when the project's mode differs from this value.
        /// </summary>
        private bool shownTileMode = true;
        /// <summary>
        /// Active child recorded by the last UpdateForm; timer1_Tick compares it with
        /// ActiveMdiChild to catch activations that raised no event.
        /// </summary>
        private Form shownActive;

        #region Form init and destroy
        /// <summary>
        /// Builds the window around freshly allocated native objects.
        /// </summary>
        public unsafe Form1()
        {
            appName = "CharPad";

            // The native objects are allocated before CreateChildForms because every child
            // window's constructor receives project1; a null pointer there would reach each
            // window.
            project1 = CharProject_New();
            charcopier = CharArray_New();
            tilecopier = TileArray_New();
            mapcopier = TileMap_New();
            xtilecopier = XTileArray_New();

            // InitializeComponent must run before CreateChildForms, because the child windows are
            // given this form as MdiParent, and IsMdiContainer is set inside InitializeComponent.
            InitializeComponent();

            CreateChildForms();
        }

       /// <summary>
       /// Native destructors from CharPad1.dll, called only from Dispose and from the handlers that
       /// replace the project.
       /// </summary>
       [DllImport("CharPad1.dll")]
       static extern unsafe void CharProject_Delete(C64_CharProject* prj);
       [DllImport("CharPad1.dll")]
       static extern unsafe void CharArray_Delete(C64_CharArray* chrset);
       [DllImport("CharPad1.dll")]
       static extern unsafe void TileArray_Delete(C64_TileArray* tileset);
       [DllImport("CharPad1.dll")]
       static extern unsafe void TileMap_Delete(C64_TileMap* map);
       [DllImport("CharPad1.dll")]
       static extern unsafe void XTileArray_Delete(C64_XTileArray* xtileset);

        /// <summary>
        /// On the disposing path, the child windows are disposed before the native project is
        /// deleted, because they hold project1 and could otherwise touch freed memory while
        /// closing.
        /// </summary>
        protected unsafe override void Dispose(bool disposing)
        {
            // On the finalizer path (disposing false), the native objects are not freed here; only
            // the base class is disposed.
            if (disposing)
            {
                try
                {
                    // destroy all form classes
                    DestroyChildForms();

                    // destroy all other classes
                    if (project1 != null)
                        CharProject_Delete(project1);

                    if (charcopier != null)
                        CharArray_Delete(charcopier);

                    if (tilecopier != null)
                        TileArray_Delete(tilecopier);

                    if (mapcopier != null)
                        TileMap_Delete(mapcopier);

                    if (xtilecopier != null)
                        XTileArray_Delete(xtilecopier);

                    // destroy form components
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    // Runs even if a native delete or a child disposal throws, so the base form is
                    // always disposed on this path.
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }

        /// <summary>
        /// Asks on every close, including the one started by the Exit menu through Close. Any
        /// answer except Yes cancels the close.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("Really quit?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                e.Cancel = false;
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Positions are set before the windows are shown, so they appear in place. The timer
        /// starts only here, so no tick can reach a child window before it is laid out and visible.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            LayoutChildForms();
            ShowChildForms();

            // bring the character-set form to the front to recover
            // form-stacking after main form layout
            formChars.BringToFront();

            // start application home timer
            timer1.Start();
        }

        /// <summary>
        /// UpdateForm also records the new active child in shownActive, so the next tick does not
        /// repeat the update.
        /// </summary>
        private void Form1_MdiChildActivate(object sender, EventArgs e)
        {
            // menu states need updating
            UpdateForm();
        }
        #endregion
        #region Form operation functions
        private unsafe void CreateChildForms()
        {
            // allocate the child form classes - take care in this order because of the
            // references between classes
            formProject = new FormProject(this, project1);
            formProject.MdiParent = this;
            formChars = new FormCharset(this, project1);
            formChars.MdiParent = this;
            formTiles = new FormTiles(this, project1);
            formTiles.MdiParent = this;
            formMap = new FormMap(this, project1);
            formMap.MdiParent = this;
            formCharEdit = new FormCharEdit(this, project1);
            formCharEdit.MdiParent = this;
            formTileEdit = new FormTileEdit(this, project1);
            formTileEdit.MdiParent = this;
            // This window gets no MdiParent: it is a separate window, opened modally with
            // ShowDialog from the snapshot import handler.
            formImportVice = new FormImportVice(this, project1);
        }

        /// <summary>
        /// Disposes whichever windows exist but leaves the fields pointing at them. Any caller must
        /// run CreateChildForms before the windows are used again, as New Project and the bitmap
        /// import do.
        /// </summary>
        private void DestroyChildForms()
        {
            if (formProject != null)
                formProject.Dispose();

            if (formChars != null)
                formChars.Dispose();

            if (formTiles != null)
                formTiles.Dispose();

            if (formMap != null)
                formMap.Dispose();

            if (formCharEdit != null)
                formCharEdit.Dispose();

            if (formTileEdit != null)
                formTileEdit.Dispose();

            if (formImportVice != null)
                formImportVice.Dispose();
        }

        /// <summary>
        /// The project, character editor, character set and map windows are always shown. The tile
        /// set and tile editor are shown only in tile mode. Show on a window that is already
        /// visible just keeps it visible, so load handlers call this freely.
        /// </summary>
        public unsafe void ShowChildForms()
        {
            formProject.Show();
            formCharEdit.Show();
            formChars.Show();
            formMap.Show();

            if (project1->TileMode != 0)
            {
                formTiles.Show();
                formTileEdit.Show();
            }
        }

        /// <summary>
        /// Windows are placed from this form's position in a row with 10-pixel gaps. For example,
        /// with Left 0 and a project window 200 wide, the character set goes at Left 220. With a
        /// character set 300 wide, the tile set goes at 0 + 10 + 200 + 10 + 300 + 10 = 530.
        /// </summary>
        public void LayoutChildForms()
        {
            formProject.Top = Top + 10;
            formProject.Left = Left + 10;

            formChars.Top = Top + 10;
            formChars.Left = Left + 10 + formProject.Width + 10;

            formTiles.Top = Top + 10;
            formTiles.Left = Left + 10 + formProject.Width + 10 + formChars.Width + 10;

            // The character editor sits 10 pixels below the character set, and the map sits to the
            // right of the character editor, so both depend on the sizes set above.
            formCharEdit.Top = formChars.Top + formChars.Height + 10;
            formCharEdit.Left = formChars.Left;

            formMap.Top = formChars.Top + formChars.Height + 10;
            formMap.Left = formCharEdit.Left + formCharEdit.Width + 10;

            // The tile editor is offset from the tile set (100 down, 200 right), so it overlaps
            // the tile set.
            formTileEdit.Top = formTiles.Top + 100;
            formTileEdit.Left = formTiles.Left + 200;
        }

        private unsafe void timer1_Tick(object sender, EventArgs e)
        {
            // Mono raises no MdiChildActivate when a child is activated by its title bar or a
            // picture box, so a change of active child is caught here as well.
            if (project1->ResetStates != 0 || ActiveMdiChild != shownActive)
                UpdateForm();

            // A full redraw refreshes every visible window. The tile windows are skipped when tile
            // mode is off, because UpdateForm keeps them hidden then.
            if (project1->RedrawAll != 0)
            {
                formProject.UpdateForm();
                formChars.UpdateForm();
                formCharEdit.Refresh();
                if (project1->TileMode != 0)
                {
                    formTiles.UpdateForm();
                    formTileEdit.UpdateForm();
                }
                formMap.UpdateForm();
                // Each flag is cleared only after its windows are refreshed; a flag raised again
                // later is picked up on a later tick.
                project1->RedrawAll = 0;
            }

            // Characters are rendered once into the set's bitmap; the character editor only
            // repaints from the project.
            if (project1->ReRenderChars != 0)
            {
                formChars.MakeBitmap();
                formChars.Refresh();
                formCharEdit.Refresh();
                project1->ReRenderChars = 0;
            }

            // When tile mode is off, ReRenderTiles is left set, so the tile bitmaps are rebuilt on
            // the first tick after tile mode is switched on.
            if (project1->TileMode != 0 && project1->ReRenderTiles != 0)
            {
                formTiles.MakeBitmap();
                formTiles.Refresh();
                formTileEdit.MakeBitmap();
                formTileEdit.UpdateForm();
                project1->ReRenderTiles = 0;
            }

            // The map rebuilds its bitmap before repainting, as the character and tile sets do
            // above.
            if (project1->ReRenderMap != 0)
            {
                formMap.MakeBitmap();
                formMap.Refresh();
                project1->ReRenderMap = 0;
            }

        }

        /// <summary>
        /// The title shows only the file part of the path. For example, "maps\level1.ctm" gives
        /// "CharPad - level1.ctm". Both project dialogs then start at the full path.
        /// </summary>
        private void SetFileName(string FileName)
        {
            Text = appName + " - " + System.IO.Path.GetFileName(FileName);
            dlg_OpenProject.FileName = FileName;
            dlg_SaveProject.FileName = FileName;
        }

        /// <summary>
        /// Sets the Edit, Tools and tile menu items from the active window and the project, and
        /// shows or hides the tile windows when the tile system is switched.
        /// </summary>
        public unsafe void UpdateForm()
        {
            // Stored before anything else, so timer1_Tick sees no change of active child until
            // another window is activated.
            Form active = ActiveMdiChild;
            shownActive = active;
            bool tileMode = project1->TileMode != 0;
            // The character set and the character editor both count as character editing.
            bool chars = active == formChars || active == formCharEdit;
            // A tile window counts only in tile mode; with tile mode off, an active tile window
            // enables no edit command.
            bool tiles = tileMode && (active == formTiles || active == formTileEdit);
            bool map = active == formMap;
            bool pixels = chars || tiles;

            // Cleared here rather than in the timer, so a request from any caller is met by this
            // one update.
            project1->ResetStates = 0;

            // false asks whether undo is available and true asks about redo, matching
            // CharProject_PerformUndo in the Undo and Redo handlers.
            mnu_Undo.Enabled = btn_Undo.Enabled = CharProject_UndoAvailable(project1, false);
            mnu_Redo.Enabled = btn_Redo.Enabled = CharProject_UndoAvailable(project1, true);
            mnu_SelectAll.Enabled = mnu_Clear.Enabled = pixels || map;
            mnu_Cut.Enabled = btn_Cut.Enabled = pixels || map;
            mnu_Copy.Enabled = btn_Copy.Enabled = pixels || map;
            mnu_Paste.Enabled = btn_Paste.Enabled = pixels || map;
            mnu_ScrollUp.Enabled = btn_ScrollUp.Enabled = pixels || map;
            mnu_ScrollDown.Enabled = btn_ScrollDown.Enabled = pixels || map;
            mnu_ScrollLeft.Enabled = btn_ScrollLeft.Enabled = pixels || map;
            mnu_ScrollRight.Enabled = btn_ScrollRight.Enabled = pixels || map;
            mnu_FlipLR.Enabled = btn_FlipLR.Enabled = pixels || map;
            mnu_FlipTB.Enabled = btn_FlipTB.Enabled = pixels || map;
            // Reflect, Negative and Reverse Order work only on character or tile pixels, never on
            // the map.
            mnu_ReflectLR.Enabled = btn_ReflectLR.Enabled = pixels;
            mnu_ReflectTB.Enabled = btn_ReflectTB.Enabled = pixels;
            mnu_Negative.Enabled = pixels;
            mnu_ReverseOrder.Enabled = pixels;
            // Pixel swap also needs the project's multicolour mode.
            mnu_PixelSwap.Enabled = pixels && project1->MulticolourMode != 0;

            // Decompress is offered only in tile mode and while the character set is marked
            // compressed, which the tile import and snapshot import set.
            mnu_Decompress.Enabled = btn_Decompress.Enabled = tileMode && project1->cset_compressed != 0;
            mnu_ViewTiles.Enabled = mnu_ViewTileEditor.Enabled = tileMode;
            mnu_BinaryImportTiles.Enabled = mnu_BinaryExportTiles.Enabled = mnu_BinaryExportTileAttribs.Enabled = tileMode;
            mnu_BitmapExportTiles.Enabled = tileMode;

            // Visibility changes only when the mode changes, so a tile window the user closed is
            // not reopened on every update.
            if (tileMode != shownTileMode)
            {
                shownTileMode = tileMode;
                formTiles.Visible = tileMode;
                formTileEdit.Visible = tileMode;
            }
        }
        #endregion
        #region Form Event Handlers
        /// <summary>
        /// Only file drops are accepted; any other dragged data shows the no-drop cursor.
        /// </summary>
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Loads the first dropped file the same way Open Project does.
        /// </summary>
        unsafe private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            // function to allow files to be dragged and dropped onto the main window
            System.IO.Stream input_file = null;
            string[] files;
            // Set when one of three loaders returns 1. They are tried on the same stream in this
            // order: project file, background data file, emulator snapshot. The first success
            // wins.
            bool loaded_project = false;

            // get dropped files
            files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            // open the file
            try
            {
                // Only the first dropped file is used; the rest are ignored.
                input_file = System.IO.File.Open(files[0], System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
            catch (IOException)
            {
                // An unreadable or locked file leaves the stream null, which leads to the "problem
                // opening" message below instead of an exception.
                input_file = null;
            }
            catch (UnauthorizedAccessException)
            {
                input_file = null;
            }

            // check and load the file
            if (input_file != null)
            {

                // attempt to load the file as a CharPad project file
                if (CharProject_LoadProjectStream(project1, input_file) == 1)
                    loaded_project = true;

                // attempt to load the file as a SEUCK project file
                else if (CharProject_LoadSeuckFromStream(project1, input_file) == 1)
                    loaded_project = true;

                // attempt to load the file as a VICE snapshot file
                else if (CharProject_LoadViceSnapshotFromStream(project1, input_file) == 1)
                    loaded_project = true;

                // if successful, display the project
                if (loaded_project == true)
                {
                    // initialise and reset child forms
                    CharProject_InitRuntime(project1);
                    // ProjectUpdated follows InitRuntime on every path that loads or replaces
                    // project data in this class.
                    CharProject_ProjectUpdated(project1);
                    // Unlike the background-file import, a dropped file becomes the current file
                    // name, so the save dialog proposes it.
                    SetFileName(files[0]);
                    ShowChildForms();
                    // Windows are reset after ShowChildForms, so the tile windows are also reset
                    // when the loaded project is in tile mode.
                    formChars.ResetForm();
                    formTiles.ResetForm(true);
                    formMap.ResetForm(true);
                    formTileEdit.ResetForm();

                    // force a refresh to the forms
                    project1->RedrawAll = 1;
                    // All flags are raised, so the next tick rebuilds menus and every bitmap.
                    project1->ResetStates = 1;
                    project1->ReRenderChars = 1;
                    project1->ReRenderTiles = 1;
                    project1->ReRenderMap = 1;
                }

                // otherwise...
                else
                {
                    // Shown when no loader returned 1; the file is still closed below.
                    MessageBox.Show("The selected file is either unsupported or corrupt.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // close the input file
                input_file.Close();
            }

            // if there was a problem...
            else
            {
                MessageBox.Show("There was a problem opening the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        #region Menu Event Handlers
        /// <summary>
        /// Replaces the project with a new one, the way a bitmap import does.
        /// </summary>
        unsafe private void mnu_NewProject_Click(object sender, EventArgs e)
        {
            // While a modal dialog is open or the project is being swapped, the timer is stopped,
            // so no tick touches disposed windows or the deleted project.
            timer1.Stop();

            // The windows are disposed first because they hold the pointer deleted on the next
            // line.
            DestroyChildForms();
            CharProject_Delete(project1);
            // The fresh project gets the same InitRuntime and ProjectUpdated calls as a loaded
            // one.
            project1 = CharProject_New();

            CharProject_InitRuntime(project1);
            CharProject_ProjectUpdated(project1);
            SetFileName("Untitled.ctm");

            // The new windows take the new project1; they are shown and then laid out, as after a
            // bitmap import.
            CreateChildForms();
            ShowChildForms();
            LayoutChildForms();

            // force a refresh to the forms
            project1->RedrawAll = 1;
            project1->ResetStates = 1;
            project1->ReRenderChars = 1;
            project1->ReRenderTiles = 1;
            project1->ReRenderMap = 1;

            // The tick then picks up the flags raised above and draws the new project.
            timer1.Start();
        }

        /// <summary>
        /// Stops the timer for the whole dialog and load, because ShowDialog keeps dispatching
        /// timer ticks. It restarts the timer whatever the outcome.
        /// </summary>
        private unsafe void mnu_OpenProject_Click(object sender, EventArgs e)
        {
            System.IO.Stream input_file = null;
            bool loaded_project = false;

            // stop timer
            timer1.Stop();

            // open prj dialog
            if (dlg_OpenProject.ShowDialog() == DialogResult.OK)
            {
                // attempt to open the selected file
                input_file = dlg_OpenProject.OpenFile();

                // check and load the file
                if (input_file != null)
                {

                    // attempt to load the file as a CharPad project file
                    if (CharProject_LoadProjectStream(project1, input_file) == 1)
                        loaded_project = true;

                    // attempt to load the file as a SEUCK project file
                    else if (CharProject_LoadSeuckFromStream(project1, input_file) == 1)
                        loaded_project = true;

                    // attempt to load the file as a VICE snapshot file
                    else if (CharProject_LoadViceSnapshotFromStream(project1, input_file) == 1)
                        loaded_project = true;

                    // if successful, display the project
                    if (loaded_project == true)
                    {
                        // initialise and reset child forms
                        CharProject_InitRuntime(project1);
                        CharProject_ProjectUpdated(project1);
                        // The chosen path becomes the window title and the default of both project
                        // dialogs.
                        SetFileName(dlg_OpenProject.FileName);
                        ShowChildForms();
                        formChars.ResetForm();
                        formTiles.ResetForm(true);
                        formMap.ResetForm(true);
                        formTileEdit.ResetForm();
                        // The project window is refreshed at once here, besides the RedrawAll
                        // raised just after.
                        formProject.UpdateForm();

                        // force a refresh to the forms
                        project1->RedrawAll = 1;
                        project1->ResetStates = 1;
                        project1->ReRenderChars = 1;
                        project1->ReRenderTiles = 1;
                        project1->ReRenderMap = 1;
                    }

                    // otherwise...
                    else
                    {
                        // The project was given to the loaders, which may have changed it before
                        // failing; the message does not undo that.
                        MessageBox.Show("The selected file is either unsupported or corrupt.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    // close the input file
                    input_file.Close();
                }

                // if there was a problem...
                else
                {
                    MessageBox.Show("There was a problem opening the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            // start timer
            timer1.Start();
        }

        private unsafe void mnu_SaveProjectAs_Click(object sender, EventArgs e)
        {
            System.IO.Stream output_file = null;

            // open prj dialog
            if (dlg_SaveProject.ShowDialog() == DialogResult.OK)
            {
                // attempt to open the selected file
                output_file = dlg_SaveProject.OpenFile();

                // check and save the file
                if (output_file != null)
                {
                    // The title is updated only after the data is written and the stream is
                    // closed.
                    CharProject_SaveProjectToStream(project1, output_file);
                    output_file.Close();

                    SetFileName(dlg_SaveProject.FileName);
                }

                // if there was a problem...
                else
                {
                    MessageBox.Show("There was a problem saving the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Loads a character set whose size comes from the file; on a zero result, the stream is
        /// closed without a message.
        /// </summary>
        unsafe private void mnu_BinaryImportChars_Click(object sender, EventArgs e)
        {
            System.IO.Stream input_file = null;

            if (dlg_OpenBinary.ShowDialog() == DialogResult.OK)
            {
                input_file = dlg_OpenBinary.OpenFile();

                if (input_file != null)
                {
                    // load character set data of file size
                    if (CharArray_LoadCharsetFromStreamAuto(project1->CharArray, input_file) != 0)
                    {
                        // reset project and child forms
                        CharProject_InitRuntime(project1);
                        // The character count may have changed, so the project is reinitialised
                        // and tiles and map are re-rendered as well.
                        CharProject_ProjectUpdated(project1);
                        ShowChildForms();

                        // force a refresh to the forms
                        project1->RedrawAll = 1;
                        project1->ResetStates = 1;
                        project1->ReRenderChars = 1;
                        project1->ReRenderTiles = 1;
                        project1->ReRenderMap = 1;
                    }

                    input_file.Close();
                }

                else
                {
                    // OpenFile returned no stream, so nothing was loaded.
                    MessageBox.Show("There was a problem opening the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        unsafe private void mnu_BinaryExportChars_Click(object sender, EventArgs e)
        {
            System.IO.Stream output_file = null;

            if (dlg_SaveBinary.ShowDialog() == DialogResult.OK)
            {
                // attempt to open the selected file
                output_file = dlg_SaveBinary.OpenFile();

                // check and save the file
                if (output_file != null)
                {
                    // The attributes export below uses the same dialog and flow; only the native
                    // writer differs.
                    CharArray_SaveCharsetToStream(project1->CharArray, output_file);
                    output_file.Close();
                }

                // if there was a problem...
                else
                {
                    MessageBox.Show("There was a problem saving the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        unsafe private void mnu_BinaryExportCharAttribs_Click(object sender, EventArgs e)
        {
            System.IO.Stream output_file = null;

            if (dlg_SaveBinary.ShowDialog() == DialogResult.OK)
            {
                // attempt to open the selected file
                output_file = dlg_SaveBinary.OpenFile();

                // check and save the file
                if (output_file != null)
                {
                    CharArray_SaveAttribsToStream(project1->CharArray, output_file);
                    output_file.Close();
                }

                // if there was a problem...
                else
                {
                    MessageBox.Show("There was a problem saving the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        unsafe private void mnu_BinaryImportTiles_Click(object sender, EventArgs e)
        {
            System.IO.Stream input_file = null;

            // The menu items are disabled without tile mode (see UpdateForm), but this guard also
            // stops a call with no tile array.
            if (project1->TileArray == null || project1->TileMode == 0)
            {
                return;
            }

            // The warning is shown before the dialog on every use, and also when the user then
            // cancels.
            MessageBox.Show("When importing tile-set data from a raw binary file there " +
                 "is no way to determine the intended dimensions or quantity." +
                 "\r\n\r\nThe data in the file will simply be loaded over the project's " +
                 "existing tile data and will use the existing tile dimensions.", appName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            if (dlg_OpenBinary.ShowDialog() == DialogResult.OK)
            {
                input_file = dlg_OpenBinary.OpenFile();

                if (input_file != null)
                {
                    // load tile set data of file size
                    if (TileArray_LoadTilesetFromStreamAuto(project1->TileArray, input_file))
                    {
                        // the loaded tiles may share characters
                        project1->cset_compressed = 1;
                        // reset project and child forms
                        CharProject_InitRuntime(project1);
                        CharProject_ProjectUpdated(project1);
                        ShowChildForms();

                        // force a refresh to the forms
                        project1->RedrawAll = 1;
                        project1->ResetStates = 1;
                        // Only tile and map rendering is requested; ReRenderChars is not raised,
                        // because only tile data was loaded.
                        project1->ReRenderTiles = 1;
                        project1->ReRenderMap = 1;
                    }

                    input_file.Close();
                }

                else
                {
                    MessageBox.Show("There was a problem opening the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        unsafe private void mnu_BinaryExportTiles_Click(object sender, EventArgs e)
        {
            System.IO.Stream output_file = null;

            // Same guard as the tile import: nothing is written without a tile array in tile mode.
            if (project1->TileArray == null || project1->TileMode == 0)
            {
                return;
            }

            if (dlg_SaveBinary.ShowDialog() == DialogResult.OK)
            {
                // attempt to open the selected file
                output_file = dlg_SaveBinary.OpenFile();

                // check and save the file
                if (output_file != null)
                {
                    // The tile attributes export below differs only in the native writer it calls.
                    TileArray_SaveTilesetToStream(project1->TileArray, output_file);
                    output_file.Close();
                }

                // if there was a problem...
                else
                {
                    MessageBox.Show("There was a problem saving the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        unsafe private void mnu_BinaryExportTileAttribs_Click(object sender, EventArgs e)
        {
            System.IO.Stream output_file = null;

            if (project1->TileArray == null || project1->TileMode == 0)
            {
                return;
            }

            if (dlg_SaveBinary.ShowDialog() == DialogResult.OK)
            {
                // attempt to open the selected file
                output_file = dlg_SaveBinary.OpenFile();

                // check and save the file
                if (output_file != null)
                {
                    TileArray_SaveAttribsToStream(project1->TileArray, output_file);
                    output_file.Close();
                }

                // if there was a problem...
                else
                {
                    MessageBox.Show("There was a problem saving the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        unsafe private void mnu_BinaryImportMap_Click(object sender, EventArgs e)
        {
            System.IO.Stream input_file = null;

            // The existing map dimensions are kept; the native loader decides how much of the file
            // fits.
            MessageBox.Show("When importing map data from a raw binary file there " +
                 "is no way to determine the intended dimensions." +
                 "\r\n\r\nThe data in the file will simply be loaded over the project's " +
                 "existing map data and will use the existing map dimensions.", appName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            if (dlg_OpenBinary.ShowDialog() == DialogResult.OK)
            {
                input_file = dlg_OpenBinary.OpenFile();

                if (input_file != null)
                {
                    // load map data of file size
                    if (TileMap_LoadMapFromStreamAuto(project1->Map, input_file))
                    {
                        // reset project and child forms
                        CharProject_InitRuntime(project1);
                        CharProject_ProjectUpdated(project1);
                        ShowChildForms();

                        // force a refresh to the forms
                        project1->RedrawAll = 1;
                        project1->ResetStates = 1;
                        // Only the map is re-rendered, because a map import leaves characters and
                        // tiles unchanged.
                        project1->ReRenderMap = 1;
                    }

                    input_file.Close();
                }

                else
                {
                    MessageBox.Show("There was a problem opening the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        unsafe private void mnu_BinaryExportMap_Click(object sender, EventArgs e)
        {
            System.IO.Stream output_file = null;

            if (dlg_SaveBinary.ShowDialog() == DialogResult.OK)
            {
                // attempt to open the selected file
                output_file = dlg_SaveBinary.OpenFile();

                // check and save the file
                if (output_file != null)
                {
                    // Writes the map through the native writer; failure to open the stream is
                    // reported, but not a failed write.
                    TileMap_SaveMapToStream(project1->Map, output_file);
                    output_file.Close();
                }

                // if there was a problem...
                else
                {
                    MessageBox.Show("There was a problem saving the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        unsafe private void mnu_SeuckImport_Click(object sender, EventArgs e)
        {
            System.IO.Stream input_file = null;

            if (dlg_OpenSeuck.ShowDialog() == DialogResult.OK)
            {
                input_file = dlg_OpenSeuck.OpenFile();

                if (input_file != null)
                {
                    // load the project
                    if (CharProject_LoadBkgSeuckFromStream(project1, input_file))
                    {
                        // initialise and reset child forms
                        CharProject_InitRuntime(project1);
                        CharProject_ProjectUpdated(project1);
                        // The imported file's name is not kept; the save dialog proposes
                        // "Untitled.ctm" instead of the imported file.
                        SetFileName("Untitled.ctm");
                        ShowChildForms();

                        formChars.ResetForm();
                        formTiles.ResetForm(true);
                        formMap.ResetForm(true);
                        formTileEdit.ResetForm();

                        // force a refresh to the forms
                        project1->RedrawAll = 1;
                        project1->ResetStates = 1;
                        project1->ReRenderChars = 1;
                        project1->ReRenderTiles = 1;
                        project1->ReRenderMap = 1;
                    }

                    input_file.Close();
                }

                else
                {
                    MessageBox.Show("There was a problem opening the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        unsafe private void mnu_SeuckExport_Click(object sender, EventArgs e)
        {
            System.IO.Stream output_file = null;
            // The file is built in memory first, so the project's shape is checked before any file
            // dialog opens. A failed check creates no file.
            System.IO.MemoryStream seuck_data = new System.IO.MemoryStream();

            // the engine writes nothing unless the project has the shape of a background file
            if (!CharProject_SaveSeuckToStream(project1, seuck_data))
            {
                // Shown and then the handler returns when the native writer reports that the
                // project does not fit the format described in the text.
                MessageBox.Show("A SEUCK background data file holds 254 characters, 128 tiles of 5 x 5 " +
                     "characters with a colour each and a map of 8 x 512 tiles." +
                     "\r\n\r\nTo export it the project must use the tile system with 5 x 5 tiles, " +
                     "per-tile colouring and a map of 8 x 512. Only the first 254 characters " +
                     "and 128 tiles will be saved.", appName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (dlg_SaveSeuck.ShowDialog() == DialogResult.OK)
            {
                // attempt to open the selected file
                output_file = dlg_SaveSeuck.OpenFile();

                // check and save the file
                if (output_file != null)
                {
                    // WriteTo copies the whole memory buffer, whatever its current position.
                    seuck_data.WriteTo(output_file);
                    output_file.Close();
                }

                // if there was a problem...
                else
                {
                    MessageBox.Show("There was a problem saving the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void mnu_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnu_About_Click(object sender, EventArgs e)
        {
            FormAbout frm_About = null;

            // Modal over this window; disposed as soon as it closes, because ShowDialog does not
            // dispose it.
            frm_About = new FormAbout();
            frm_About.ShowDialog(this);
            frm_About.Dispose();
        }

        /// <summary>
        /// Undo can change characters, tiles, map and settings, so every refresh flag is raised.
        /// Redo below differs only in passing true.
        /// </summary>
        unsafe private void mnu_Undo_Click(object sender, EventArgs e)
        {
            // perform undo function
            CharProject_PerformUndo(project1, false);

            // flag updates to force refresh of display
            project1->RedrawAll = 1;
            project1->ResetStates = 1;
            project1->ReRenderChars = 1;
            project1->ReRenderTiles = 1;
            project1->ReRenderMap = 1;
        }

        unsafe private void mnu_Redo_Click(object sender, EventArgs e)
        {
            // perform redo function
            CharProject_PerformUndo(project1, true);

            // flag updates to force refresh of display
            project1->RedrawAll = 1;
            project1->ResetStates = 1;
            project1->ReRenderChars = 1;
            project1->ReRenderTiles = 1;
            project1->ReRenderMap = 1;
        }

        /// <summary>
        /// Each View item shows its window again if it was closed and brings it to the front; the
        /// tile items are disabled outside tile mode.
        /// </summary>
        private void mnu_ViewProject_Click(object sender, EventArgs e)
        {
            formProject.Show();
            formProject.BringToFront();
        }

        private void mnu_ViewCharset_Click(object sender, EventArgs e)
        {
            formChars.Show();
            formChars.BringToFront();
        }

        private void mnu_ViewTiles_Click(object sender, EventArgs e)
        {
            formTiles.Show();
            formTiles.BringToFront();
        }

        private void mnu_ViewMap_Click(object sender, EventArgs e)
        {
            formMap.Show();
            formMap.BringToFront();
        }

        private void mnu_ViewCharEditor_Click(object sender, EventArgs e)
        {
            formCharEdit.Show();
            formCharEdit.BringToFront();
        }

        private void mnu_ViewTileEditor_Click(object sender, EventArgs e)
        {
            formTileEdit.Show();
            formTileEdit.BringToFront();
        }

        unsafe private void mnu_ImportViceSnapshot_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user answers Yes.
            if (MessageBox.Show("The VICE snapshot ripper allows project data to be imported " +
                                "by manually searching through the data in a VICE C64 emulator snapshot (.vsf) file." +
                                "\r\n\r\nAll current project settings will be used but the character and tile " +
                                "quantities will be adjusted and all existing data will be lost." +
                                "\r\n\r\nProceed?", appName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // preset charset
                CharArray_SetCharacterQuantity(project1->CharArray, 256);
                // The mask pattern is set after the quantity is set to 256, so it covers all 256
                // characters.
                CharArray_InitMaskPattern(project1->CharArray);

                // preset tile set
                if (project1->TileMode != 0 && project1->TileArray != null)
                {
                    // Tiles are preset only in tile mode with a tile array. The map is reset to
                    // its default in either case.
                    TileArray_SetTileQuantity(project1->TileArray, 256);
                    TileArray_InitMaskPattern(project1->TileArray);
                    // the mask pattern's tiles share characters
                    project1->cset_compressed = 1;
                }

                // preset map
                TileMap_InitDefaultMap(project1->Map);

                // A file name of "Untitled.ctm" keeps a later save from proposing the previous
                // project's file.
                SetFileName("Untitled.ctm");

                // reset project and child forms
                CharProject_InitRuntime(project1);
                CharProject_ProjectUpdated(project1);
                ShowChildForms();
                formChars.ResetForm();
                // Passes false here, where the load handlers pass true.
                formTiles.ResetForm(false);
                formMap.ResetForm(false);
                formTileEdit.ResetForm();

                // force a refresh to the forms
                project1->RedrawAll = 1;
                project1->ResetStates = 1;
                project1->ReRenderChars = 1;
                project1->ReRenderTiles = 1;
                project1->ReRenderMap = 1;

                // Modal: the code below runs only after the import window closes.
                formImportVice.ShowDialog();
                // The ripped project is the base of the history, as after File > Open Project.
                CharProject_InitRuntime(project1);
                CharProject_ProjectUpdated(project1);
            }
        }

        unsafe private void mnu_ExportTextProjectData_Click(object sender, EventArgs e)
        {
            if (dlg_SaveText.ShowDialog() == DialogResult.OK)
            {
                // The native side gets the path and writes the file itself; no stream is opened or
                // checked here.
                CharProject_SaveProjectDataAsAsmFilename(project1, dlg_SaveText.FileName);
            }
        }

        unsafe private void mnu_BitmapImportMap_Click(object sender, EventArgs e)
        {
            // The import window allocates its own native project in prj. This handler either
            // adopts it or deletes it, so prj is never left behind.
            FormImportBitmap frm_ImportBitmap = null;

            // Stopped because the project and its windows may be replaced while the dialog is
            // open.
            timer1.Stop();

            frm_ImportBitmap = new FormImportBitmap();
            if (frm_ImportBitmap.ShowDialog() == DialogResult.OK)
            {
                // When the user confirms but prj is null, the current project and windows stay
                // unchanged.
                if (frm_ImportBitmap.prj != null)
                {
                    // destroy the child forms
                    DestroyChildForms();

                    // The old project is deleted only after the windows holding its pointer are
                    // disposed.
                    if (project1 != null)
                        CharProject_Delete(project1);

                    // apply the newly loaded CharProject
                    project1 = frm_ImportBitmap.prj;

                    // initialise and reset child forms
                    CharProject_InitRuntime(project1);
                    CharProject_ProjectUpdated(project1);
                    SetFileName("Untitled.ctm");

                    // recreate and show the child forms
                    CreateChildForms();
                    ShowChildForms();
                    // Shown before layout; the tick after restart draws the adopted project.
                    LayoutChildForms();
                }
            }

            else if (frm_ImportBitmap.prj != null)
            {
                // On cancel, the import's project is deleted, because no one else holds it.
                CharProject_Delete(frm_ImportBitmap.prj);
            }

            frm_ImportBitmap.Dispose();


            // force a refresh to the forms
            project1->RedrawAll = 1;
            // The flags are raised on every outcome, including cancel, so the current project is
            // fully redrawn.
            project1->ResetStates = 1;
            project1->ReRenderChars = 1;
            project1->ReRenderTiles = 1;
            project1->ReRenderMap = 1;

            timer1.Start();
        }
        /// <summary>
        /// The dialog receives whether tile mode is on, so tile options can be turned off.
        /// </summary>
        unsafe private void mnu_Compress_Click(object sender, EventArgs e)
        {
            FormCompressDialog charCompressDlg = null;

            // show a dialog with certain options inactive
            charCompressDlg = new FormCompressDialog(project1->TileMode != 0);

            // The checkpoint is taken once before all chosen steps, so a single Undo reverts the
            // whole batch.
            if (charCompressDlg.ShowDialog() == DialogResult.OK)
            {
                // run undo check to store state for undo
                CharProject_UndoCheckpoint(project1);

                // The steps run in a fixed order: duplicate characters, duplicate tiles, unused
                // tiles, unused characters, then the sort by material.
                if (charCompressDlg.RemoveDupeChars == true)
                {
                    CharProject_RemoveDuplicateChars(project1);
                }

                if (charCompressDlg.RemoveDupeTiles == true)
                {
                    CharProject_RemoveDuplicateTiles(project1);
                }

                if (charCompressDlg.RemoveUnusedTiles == true)
                {
                    CharProject_RemoveUnusedTiles(project1);
                }

                if (charCompressDlg.RemoveUnusedChars == true)
                {
                    CharProject_RemoveUnusedChars(project1);
                }

                if (charCompressDlg.SortByMaterialAsc == true)
                {
                    CharProject_SortTilesByMaterial(project1);
                }

                // DataChanged runs once after all chosen steps, and before the refresh flags are
                // raised.
                CharProject_DataChanged(project1);

                // flag updates to force refresh of display
                project1->RedrawAll = 1;
                project1->ResetStates = 1;
                project1->ReRenderChars = 1;
                project1->ReRenderTiles = 1;
                project1->ReRenderMap = 1;
            }

            charCompressDlg.Dispose();
        }
        unsafe private void mnu_Decompress_Click(object sender, EventArgs e)
        {
            // decompress all char/tile data and adjust map data
            CharProject_DecompressAllData(project1);
            // Unlike Compress, this calls no undo checkpoint here.
            CharProject_DataChanged(project1);

            // flag updates to force refresh of display
            project1->RedrawAll = 1;
            project1->ResetStates = 1;
            project1->ReRenderChars = 1;
            project1->ReRenderTiles = 1;
            project1->ReRenderMap = 1;
        }

        /// <summary>
        /// Returns true only when the user agrees and the compressed flag is clear afterwards. It
        /// returns false with no project or tile array, on No, or when the data stays compressed.
        /// </summary>
        unsafe private bool OfferDecompression()
        {
            // Without a tile array there is nothing to decompress, so the caller's operation is
            // refused without asking.
            if (project1 == null || project1->TileArray == null)
            {
                return false;
            }


            DialogResult choice;
            choice = MessageBox.Show("This operation requires that the project's character " +
                                      "and tile set data be decompressed." +
                                      "\r\n\r\nDecompression will cause any unused characters to be lost." +
                                      "\r\n\r\nProceed?", "CharPad", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (choice == DialogResult.Yes)
            {
                // decompress all char/tile data and adjust map data
                CharProject_DecompressAllData(project1);
                // RedrawAll is raised before DataChanged here, while the other flags follow it;
                // all are read only by the next tick.
                project1->RedrawAll = 1;
                CharProject_DataChanged(project1);

                // flag updates to force refresh of display
                project1->ResetStates = 1;
                project1->ReRenderChars = 1;
                project1->ReRenderTiles = 1;
                project1->ReRenderMap = 1;
                // Nothing is decompressed when the cells would need more than 8192 characters.
                return project1->cset_compressed == 0;
            }
            else
            {
                // On No, nothing is changed and no flag is raised.
                return false;
            }
        }
        #endregion
    }
}
