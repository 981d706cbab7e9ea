using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace QuabeRa.Desktop.Common.Controls
{
    /// <summary>
    /// Context menu that loads pictures from disk and saves the shown picture to a file.
    /// </summary>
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
            if (openDialog.ShowDialog() == DialogResult.OK
                && !string.IsNullOrEmpty(openDialog.FileName))
            {
                // The file stays locked while the loaded image is in use, because Image.FromFile
                // holds it open.
                PasteImage(Image.FromFile(openDialog.FileName));

                // Raised only after a file was picked and pasted; a cancelled dialog raises
                // nothing.
                if (Image_Loaded != null)
                {
                    Image_Loaded(this, e);
                }
            }
        }

        /// <summary>
        /// The file name's extension does not choose the format written.
        /// </summary>
        protected override void OnClickedSave(object sender, EventArgs e)
        {
            if (saveDialog.ShowDialog() == DialogResult.OK
                && !string.IsNullOrEmpty(saveDialog.FileName))
            {
                (Tag as PictureEdit).Image.Save(
                    saveDialog.FileName);
            }
        }
    }
}
