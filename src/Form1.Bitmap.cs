using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using static CharPad.Module1;

namespace CharPad
{
    public partial class Form1
    {
        #region Bitmap Export
        unsafe private void mnu_BitmapExportChars_Click(object sender, EventArgs e)
        {
            SaveBitmap(CharsetBitmap);
        }

        unsafe private void mnu_BitmapExportTiles_Click(object sender, EventArgs e)
        {
            SaveBitmap(TilesetBitmap);
        }

        unsafe private void mnu_BitmapExportMap_Click(object sender, EventArgs e)
        {
            SaveBitmap(MapBitmap);
        }

        /// <summary>
        /// Asks for a file and writes the bitmap that make draws to it as PNG.
        /// </summary>
        private void SaveBitmap(Func<Bitmap> make)
        {
            System.IO.Stream output_file = null;

            if (dlg_SaveBitmap.ShowDialog() == DialogResult.OK)
            {
                // attempt to open the selected file
                output_file = dlg_SaveBitmap.OpenFile();

                // check and save the file
                if (output_file != null)
                {
                    using (Bitmap bmp = make())
                        bmp.Save(output_file, ImageFormat.Png);
                    output_file.Close();
                }

                // if there was a problem...
                else
                {
                    MessageBox.Show("There was a problem saving the file, please try again.", appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// The whole character set at 1:1, 16 characters a row.
        /// </summary>
        unsafe private Bitmap CharsetBitmap()
        {
            return ItemsBitmap(project1->CharArray->Quantity, 16, 8, 8,
                (dst, stride, i) => DrawChar(dst, stride, project1, i, CellColour(project1, i, -1), false, false));
        }

        /// <summary>
        /// The whole tile set at 1:1, 8 tiles a row.
        /// </summary>
        unsafe private Bitmap TilesetBitmap()
        {
            C64_TileArray* tiles = project1->TileArray;
            return ItemsBitmap(tiles->Quantity, 8, (int)tiles->Width * 8, (int)tiles->Height * 8,
                (dst, stride, i) => DrawTile(dst, stride, project1, i, false, false));
        }

        /// <summary>
        /// The whole map at 1:1, drawn as the map window draws its cells.
        /// </summary>
        unsafe private Bitmap MapBitmap()
        {
            C64_TileMap* map = project1->Map;
            int cw = project1->TileMode != 0 ? (int)project1->TileArray->Width * 8 : 8;
            int ch = project1->TileMode != 0 ? (int)project1->TileArray->Height * 8 : 8;
            return ItemsBitmap(map->Width * map->Height, map->Width, cw, ch,
                (dst, stride, i) => DrawMapCell(dst, stride, project1, map->Data[i], false));
        }

        private unsafe delegate void ItemPainter(int* dst, int stride, uint item);

        /// <summary>
        /// A 1:1 bitmap of count items, cols a row, each iw x ih pixels and drawn by draw.
        /// </summary>
        unsafe private static Bitmap ItemsBitmap(uint count, uint cols, int iw, int ih, ItemPainter draw)
        {
            return Module1.Paint((int)cols * iw, (int)((count + cols - 1) / cols) * ih, (px, stride) =>
            {
                for (uint i = 0; i < count; i++)
                    draw(px + (int)(i / cols) * ih * stride + (int)(i % cols) * iw, stride, i);
            });
        }
        #endregion
    }
}
