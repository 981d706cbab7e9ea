/*
 * Builds a modal picker listing every skin registered with the DevExpress SkinManager, each with a
 * small preview drawn in that skin, and reports which skin was chosen. The constructor fills the
 * list before setting the titles and removing the navigation bar. ShowMenu then shows the dialog,
 * and GetSelectedSkinName reads the choice back through the item's image key.
 */
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using QuabeRa.Model.Forms;

namespace Brander.Editors {
    class SkinMenuBuilder {
        ImageMenuForm menu;
        public SkinMenuBuilder() {
            menu = new ImageMenuForm();
            FillListView();
            menu.Text = "Software Skins";
            menu.SetGroupText("Skins");
            menu.RemoveNavBar();
        }
        void FillListView() {
            // One button serves every preview: its skin style is switched before each image is
            // painted.
            SimpleButton btn = new SimpleButton();
            ListViewItem item;
            ListViewGroup skinGroup = new ListViewGroup("Skins");
            ListViewGroup officeSkinGroup = new ListViewGroup("Office Skins");

            menu.AddGroupItem(skinGroup);
            menu.AddGroupItem(officeSkinGroup);

            foreach (SkinContainer skin in SkinManager.Default.Skins) {
                item = new ListViewItem();
                // Names containing "Office" (a case-sensitive match) go to the Office group; all
                // others go to the general group.
                if (skin.SkinName.IndexOf("Office") > -1)
                    item.Group = officeSkinGroup;
                else {
                    item.Group = skinGroup;
                }
                btn.LookAndFeel.SetSkinStyle(skin.SkinName);
                item.Text = skin.SkinName;
                // The image key equals the skin name, which links the item to its preview and lets
                // GetSelectedSkinName return the name.
                item.ImageKey = skin.SkinName;
                menu.AddImage(skin.SkinName, GetSkinImage(btn, 70, 36, 5));
                menu.AddListItem(item);
            }
        }

        Bitmap GetSkinImage(SimpleButton button, int width, int height, int indent) {
            Bitmap img = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(img))
            using (GraphicsCache cache = new GraphicsCache(g)) {
                StyleObjectInfoArgs e = new StyleObjectInfoArgs(cache);
                e.Bounds = new Rectangle(0, 0, width, height);
                // Background and border fill the whole bitmap, then the button is drawn inset by
                // indent on each side, so 70x36 with indent 5 puts a 60x26 button at (5,5).
                button.LookAndFeel.Painter.GroupPanel.DrawObject(e);
                button.LookAndFeel.Painter.Border.DrawObject(e);
                e.Bounds = new Rectangle(indent, indent, width - indent * 2, height - indent * 2);
                button.LookAndFeel.Painter.Button.DrawObject(e);
            }
            return img;
        }

        public string GetSelectedSkinName() {
            if (menu.SelectedItem() != null) {
                return menu.SelectedItem().ImageKey;
            }
            // Empty string when no item is selected.
            return "";
        }

        public DialogResult ShowMenu() {
            return menu.ShowDialog();
        }
    }
}
