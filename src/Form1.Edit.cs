/*
 * Routes the Edit menu's commands to the window that is active. EditTarget turns the active MDI
 * child into a target code for characters, tiles or the map, and each handler passes that code to
 * the shared Edit_, CharArray_, TileArray_ and TileMap_ routines. The commands that change data
 * take an undo checkpoint first and call EditDone afterwards, which records the undo step and
 * raises the project's redraw flags. Tile pixel work first goes through TilePixelsReady, which may
 * ask to decompress the character set. Copy fills the charcopier, tilecopier/xtilecopier or
 * mapcopier buffers, and Paste later reads from them.
 */
using System;
using System.Windows.Forms;
using static CharPad.Module1;

namespace CharPad
{
    public partial class Form1
    {
        #region Edit menu
        /// <summary>
        /// What the Edit menu acts on: 0 the selected characters, 1 the selected tiles (tile mode
        /// only), 2 the map selection, -1 nothing.
        /// </summary>
        unsafe private int EditTarget()
        {
            Form active = ActiveMdiChild;
            // The character set window and the character editor both target characters, whether or
            // not tile mode is on.
            if (active == formChars || active == formCharEdit)
                return 0;
            // Outside tile mode the tile windows give no target (-1), so Edit commands do nothing
            // there.
            if (project1->TileMode != 0 && (active == formTiles || active == formTileEdit))
                return 1;
            if (active == formMap)
                return 2;
            return -1;
        }

        /// <summary>
        /// Pixel work on tiles needs every tile cell to have a character of its own; false when
        /// the user declines the decompression.
        /// </summary>
        unsafe private bool TilePixelsReady()
        {
            // OfferDecompression is only asked when cset_compressed is non-zero, so an
            // uncompressed set never brings up the prompt.
            return project1->cset_compressed == 0 || OfferDecompression();
        }

        /// <summary>
        /// Records a change as one undo step (the state before it was checkpointed) and flags
        /// every view for redraw.
        /// </summary>
        unsafe private void EditDone(bool changed)
        {
            // Select All passes false, so it records no undo step, but the views still get the
            // redraw flags below.
            if (changed)
                CharProject_DataChanged(project1);

            // flag updates to force refresh of display
            project1->RedrawAll = 1;
            project1->ResetStates = 1;
            project1->ReRenderChars = 1;
            project1->ReRenderTiles = 1;
            project1->ReRenderMap = 1;
        }

        unsafe private void EditTransform(EditOp op, int a = 0, int b = 0)
        {
            int target = EditTarget();
            // A tile target stops here if the user refuses decompression, before the checkpoint is
            // taken.
            if (target < 0 || (target == 1 && !TilePixelsReady()))
                return;

            // The checkpoint must come before Edit_Transform so that the undo step holds the state
            // from before the change.
            CharProject_UndoCheckpoint(project1);
            // The callers here pass a and b only for PixelSwap (the two bit pairs to exchange).
            // Every other op gets the defaults of 0.
            Edit_Transform(project1, target, op, a, b);
            EditDone(true);
        }

        unsafe private void mnu_SelectAll_Click(object sender, EventArgs e)
        {
            int target = EditTarget();
            if (target < 0)
                return;

            // This changes only the selection, so no undo checkpoint is taken.
            Edit_SelectAll(project1, target);
            EditDone(false);
        }

        unsafe private void mnu_Clear_Click(object sender, EventArgs e)
        {
            int target = EditTarget();
            if (target < 0)
                return;

            CharProject_UndoCheckpoint(project1);
            Edit_Clear(project1, target);
            EditDone(true);
        }

        unsafe private void mnu_Cut_Click(object sender, EventArgs e)
        {
            // Copy runs before Clear so the buffer holds the data before it is cleared. Clear then
            // takes its own undo checkpoint, and each call works out the target again from the
            // same active window.
            mnu_Copy_Click(sender, e);
            mnu_Clear_Click(sender, e);
        }

        unsafe private void mnu_Copy_Click(object sender, EventArgs e)
        {
            int target = EditTarget();
            // With no target nothing is copied, and the copy buffers keep what they already held.
            if (target == 0)
                CharArray_CopySelection(project1->CharArray, charcopier);
            else if (target == 1)
                TileArray_CopySelection(project1, tilecopier, xtilecopier);
            else if (target == 2)
                TileMap_CopySelection(project1->Map, mapcopier);
        }

        /// <summary>
        /// Pastes at the first selected item (the selection's top-left on the map). The Tile
        /// Editor pastes the copied tiles' pixels into the selected tiles' own characters; the
        /// Tile Set pastes their cells.
        /// </summary>
        unsafe private void mnu_Paste_Click(object sender, EventArgs e)
        {
            int target = EditTarget();
            // Tile pastes depend on the window. The Tile Editor pastes pixels from xtilecopier,
            // and the Tile Set pastes cells from tilecopier.
            bool pixels = target == 1 && ActiveMdiChild == formTileEdit;
            // held is how many items the buffer for this target holds. For example, a 3 x 2 map
            // copy holds 6 cells, and a target of -1 reads tilecopier, but the next check returns
            // anyway.
            uint held = target == 0 ? charcopier->Quantity : target == 2 ? mapcopier->Width * mapcopier->Height
                : pixels ? xtilecopier->Quantity : tilecopier->Quantity;
            // An empty buffer means nothing was copied, so the paste returns before any undo
            // checkpoint is taken.
            if (target < 0 || held == 0 || (pixels && !TilePixelsReady()))
                return;

            CharProject_UndoCheckpoint(project1);
            if (target == 0)
                CharArray_PasteSelection(project1->CharArray, charcopier);
            else if (target == 1)
                TileArray_PasteSelection(project1, pixels ? null : tilecopier, pixels ? xtilecopier : null);
            else
                TileMap_PasteSelection(project1->Map, mapcopier);
            // cells copied before the quantities shrank point nowhere
            CharProject_InitRuntime(project1);
            EditDone(true);
        }

        private void mnu_ScrollUp_Click(object sender, EventArgs e)
        {
            // Each scroll, flip, reflect and negative command goes through EditTransform, which
            // picks the target and handles undo and redraw.
            EditTransform(EditOp.ScrollUp);
        }

        private void mnu_ScrollDown_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.ScrollDown);
        }

        private void mnu_ScrollLeft_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.ScrollLeft);
        }

        private void mnu_ScrollRight_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.ScrollRight);
        }

        private void mnu_FlipLR_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.FlipLR);
        }

        private void mnu_FlipTB_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.FlipTB);
        }

        private void mnu_ReflectLR_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.ReflectLR);
        }

        private void mnu_ReflectTB_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.ReflectTB);
        }

        private void mnu_Negative_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.Negative);
        }

        unsafe private void mnu_ReverseOrder_Click(object sender, EventArgs e)
        {
            int target = EditTarget();
            // Reverse Order applies only to characters and tiles; for the map (2) or no target it
            // returns.
            if (target != 0 && target != 1)
                return;

            CharProject_UndoCheckpoint(project1);
            Edit_ReverseOrder(project1, target);
            EditDone(true);
        }

        // bit pairs: 3 char colour, 1 multi-colour 1, 2 multi-colour 2, 0 transparent
        private void mnu_PixelSwapChrMc1_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.PixelSwap, 3, 1);
        }

        private void mnu_PixelSwapChrMc2_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.PixelSwap, 3, 2);
        }

        private void mnu_PixelSwapChrTsp_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.PixelSwap, 3, 0);
        }

        private void mnu_PixelSwapMc1Mc2_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.PixelSwap, 1, 2);
        }

        private void mnu_PixelSwapMc1Tsp_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.PixelSwap, 1, 0);
        }

        private void mnu_PixelSwapMc2Tsp_Click(object sender, EventArgs e)
        {
            EditTransform(EditOp.PixelSwap, 2, 0);
        }
        #endregion
    }
}
