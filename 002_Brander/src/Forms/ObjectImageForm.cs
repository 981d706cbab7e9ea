using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brander.BusinessObjects;

namespace Brander.Forms
{
    /// <summary>
    /// Picks the image of a form from an image file
    /// </summary>
    public class ObjectImageForm : XtraForm
    {
        private readonly PictureBox preview = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.CenterImage };

        public ObjectImageForm()
        {
            Text = "Form Image";
            Size = new Size(360, 260);
            StartPosition = FormStartPosition.CenterParent;
            SimpleButton browseButton = new SimpleButton { Text = "Browse...", Dock = DockStyle.Left, Width = 90 };
            SimpleButton okButton = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right, Width = 90 };
            SimpleButton cancelButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right, Width = 90 };
            browseButton.Click += (sender, e) => Browse();
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(3) };
            buttons.Controls.AddRange(new Control[] { browseButton, okButton, cancelButton });
            Controls.AddRange(new Control[] { preview, buttons });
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
                    SelectedImage = new FormImage { ImageName = Path.GetFileNameWithoutExtension(dialog.FileName), Image = Image.FromFile(dialog.FileName) };
                    preview.Image = SelectedImage.Image;
                }
            }
        }
    }
}
