/*
 * Builds a picker dialog in code: a list of large images from its own image list, a left panel
 * holding a group label, and OK and Cancel buttons. Callers fill it through the Add methods and
 * read the pick with SelectedItem once the dialog closes.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuabeRa.Model.Forms
{
    /// <summary>
    /// A dialog that offers images in groups to pick one from
    /// </summary>
    public class ImageMenuForm : Form
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, MultiSelect = false };
        private readonly ImageList images = new ImageList { ImageSize = new Size(70, 36), ColorDepth = ColorDepth.Depth32Bit };
        private readonly Panel navBar = new Panel { Dock = DockStyle.Left, Width = 120 };
        private readonly Label groupLabel = new Label { Dock = DockStyle.Top };

        public ImageMenuForm()
        {
            list.LargeImageList = images;
            // Setting DialogResult closes a modal dialog, so a double-click acts like pressing OK.
            list.DoubleClick += (sender, e) => DialogResult = DialogResult.OK;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            navBar.Controls.Add(groupLabel);
            // Docking runs in reverse order of this collection, so the Fill-docked list is laid
            // out last and takes the space the panel and buttons leave.
            Controls.AddRange(new Control[] { list, navBar, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
            Size = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
        }

        public void SetGroupText(string text)
        {
            groupLabel.Text = text;
        }

        public void RemoveNavBar()
        {
            // Once the panel is removed, the list widens to fill its place, and SetGroupText no
            // longer shows anything.
            Controls.Remove(navBar);
        }

        public void AddGroupItem(ListViewGroup group)
        {
            list.Groups.Add(group);
        }

        public void AddImage(string key, Image image)
        {
            images.Images.Add(key, image);
        }

        public void AddListItem(ListViewItem item)
        {
            list.Items.Add(item);
        }

        /// <summary>
        /// The picked item, or null
        /// </summary>
        public ListViewItem SelectedItem()
        {
            // Returns null when nothing is selected, including after OK is pressed with no pick.
            return list.SelectedItems.Cast<ListViewItem>().FirstOrDefault();
        }
    }
}
