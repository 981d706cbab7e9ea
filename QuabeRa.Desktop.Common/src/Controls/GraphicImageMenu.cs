/*
 * Supplies a picture context menu whose load and save actions go through file dialogs. Load reads
 * the chosen file into the editor and then raises Image_Loaded. Save writes the image of the
 * PictureEdit found in Tag, in the format that matches the chosen filter. Each menu creates its
 * two dialogs once and reuses them, so they keep their state between uses.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace QuabeRa.Desktop.Common.Controls
{
    public class GraphicImageMenu : PictureMenu
    {
        public event EventHandler Image_Loaded;

        OpenFileDialog openDialog = new OpenFileDialog();
        SaveFileDialog saveDialog = new SaveFileDialog();

        public GraphicImageMenu(IPictureMenu menuControl)
            : base(menuControl)
        {
            openDialog.Filter = "Image Files|*.png;*.bmp;*.jpg;*.gif";
            saveDialog.Filter = "PNG(*.png)|*.png|GIF(*.gif)|*.gif|JPG(*.jpg)|*.jpg|BMP(*.bmp)|*.bmp";
        }

        protected override void OnClickedLoad(object sender, EventArgs e)
        {
            // A cancelled dialog or an empty file name loads nothing and raises no event.
            if (openDialog.ShowDialog() == DialogResult.OK
                && !string.IsNullOrEmpty(openDialog.FileName))
            {
                // Read into memory, so the file is not held open while the image is in use.
                PasteImage(Image.FromStream(new MemoryStream(File.ReadAllBytes(openDialog.FileName))));

                if (Image_Loaded != null)
                {
                    // Raised only after the image has been pasted, so handlers see the new image.
                    Image_Loaded(this, e);
                }
            }
        }

        /// <summary>
        /// The filter chosen, in the order of the dialog's list, chooses the format written.
        /// </summary>
        protected override void OnClickedSave(object sender, EventArgs e)
        {
            if (saveDialog.ShowDialog() == DialogResult.OK
                && !string.IsNullOrEmpty(saveDialog.FileName))
            {
                // FilterIndex is one-based and this array follows the filter order, so picking GIF
                // gives FilterIndex 2 and formats[1], which is Gif.
                ImageFormat[] formats = { ImageFormat.Png, ImageFormat.Gif, ImageFormat.Jpeg, ImageFormat.Bmp };
                (Tag as PictureEdit).Image.Save(
                    saveDialog.FileName, formats[saveDialog.FilterIndex - 1]);
            }
        }
    }
}
