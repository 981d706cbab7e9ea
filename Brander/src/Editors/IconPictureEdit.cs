/*
 * A DevExpress picture editor that remembers the file path of the picture it shows. Setting
 * ImagePath loads the picture from disk. Its context menu is an IconPictureMenu, built on first
 * use, whose load action sets that path.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace Brander.Editors {
    [ToolboxItem(false)]
    public class IconPictureEdit : PictureEdit {
        IconPictureMenu menu;
        private string _ImagePath;
        public IconPictureEdit()
            : base() {
        }
        public string ImagePath {
            set {
                // Empty or missing paths are ignored: the previous path and picture are kept, so
                // ImagePath can still name an earlier file.
                if (!String.IsNullOrEmpty(value) && File.Exists(value)) {
                    _ImagePath = value;
                    this.Image = Image.FromFile(value);
                }
            }
            get {
                return _ImagePath;
            }
        }
        protected override DevExpress.XtraEditors.Controls.PictureMenu Menu {
            get {
                // Created once and reused by the base editor.
                if (menu == null)
                    menu = new IconPictureMenu(this);
                return menu;
            }
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            base.OnMouseDoubleClick(e);
            // A left double-click inside the edit area, on an editable editor with its menu
            // enabled, fires a click on the menu item at index 4.
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && Properties.ShowMenu && !Properties.ReadOnly) {
                EditHitInfo viewInfo = ViewInfo.CalcHitInfo(new Point(e.X, e.Y));
                if (viewInfo.IsInEdit)
                    Menu.Items[4].GenerateClickEvent();
            }
        }
    }
}
