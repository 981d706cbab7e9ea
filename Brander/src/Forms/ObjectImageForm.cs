/*
 * Fills a gallery from embedded 32x32 PNG resources in the QuabeRa.Images assembly. SelectedImage
 * is set either from a gallery click, which gives a name only, or from a browsed file, which gives
 * a name and the loaded image. OK and Cancel close the dialog through their DialogResult.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brander.BusinessObjects;
using QuabeRa.Utils.Helper;

namespace Brander.Forms
{
    /// <summary>
    /// Picks the image of a form from the product's image library (its name, without a picture
    /// of its own) or from an image file
    /// </summary>
    public class ObjectImageForm : XtraForm
    {
        /// <summary>
        /// The gallery lists only resources that start with ImagePrefix and end with ImageSuffix,
        /// and the part between them becomes the image name.
        /// </summary>
        private const string ImagePrefix = "QuabeRa.Images.Images.", ImageSuffix = "_32x32.png";
        private readonly PictureBox preview = new PictureBox { Dock = DockStyle.Right, Width = 90, SizeMode = PictureBoxSizeMode.CenterImage };
        private readonly ListView gallery = new ListView { Dock = DockStyle.Fill, MultiSelect = false, HideSelection = false, LargeImageList = new ImageList { ImageSize = new Size(32, 32) } };

        public ObjectImageForm()
        {
            Text = "Form Image";
            Size = new Size(360, 260);
            StartPosition = FormStartPosition.CenterParent;
            SimpleButton browseButton = new SimpleButton { Text = "Browse...", Dock = DockStyle.Left, Width = 90 };
            // A button with a DialogResult closes a modal dialog with that result; Browse has
            // none, so the dialog stays open.
            SimpleButton okButton = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Width = 90 };
            SimpleButton cancelButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 90 };
            browseButton.Click += (sender, e) => Browse();
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(3) };
            buttons.Controls.AddRange(new Control[] { browseButton, okButton, cancelButton });
            foreach (string resource in Assembly.Load("QuabeRa.Images").GetManifestResourceNames().Where(r => r.StartsWith(ImagePrefix) && r.EndsWith(ImageSuffix)))
            {
                // For "QuabeRa.Images.Images.Save_32x32.png" (36 characters), the substring starts
                // at 22 and runs for 36 - 22 - 10 = 4 characters, giving "Save".
                string name = resource.Substring(ImagePrefix.Length, resource.Length - ImagePrefix.Length - ImageSuffix.Length);
                // The name is the image list key, which the selection handler uses to find the
                // preview.
                gallery.LargeImageList.Images.Add(name, new Bitmap(ResourceHelper.GetEmbeddedResource("QuabeRa.Images", "Images." + name + ImageSuffix)));
                // This overload takes the text and then the image key, so each item shows its name
                // and the matching bitmap.
                gallery.Items.Add(name, name);
            }
            gallery.SelectedIndexChanged += (sender, e) =>
            {
                // When the selection is cleared, the previous SelectedImage and preview stay.
                if (gallery.SelectedItems.Count > 0)
                {
                    // A gallery pick carries only the name, with Image left unset.
                    SelectedImage = new FormImage { ImageName = gallery.SelectedItems[0].Text };
                    preview.Image = gallery.LargeImageList.Images[SelectedImage.ImageName];
                }
            };
            // The buttons dock at the bottom first, then the preview on the right, and the gallery
            // fills the rest.
            Controls.AddRange(new Control[] { gallery, preview, buttons });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The image picked, or null
        /// </summary>
        public FormImage SelectedImage { get; private set; }

        private void Browse()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.bmp;*.gif" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The name is the file name without its extension, so "C:\pics\logo.png"
                    // becomes "logo".
                    SelectedImage = new FormImage { ImageName = Path.GetFileNameWithoutExtension(dialog.FileName), Image = Image.FromFile(dialog.FileName) };
                    preview.Image = SelectedImage.Image;
                }
            }
        }
    }
}
