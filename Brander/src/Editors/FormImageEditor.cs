/*
 * A DevExpress picture editor that holds a FormImage and shows its picture: either the image the
 * object carries, or a 32x32 PNG read from embedded resources by the object's image name. Its
 * context menu is a FormImageMenu built on first use. That menu's load action assigns FormImage
 * through the setter, and the setter is what raises PropertyChanged.
 */
using Brander.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing;
using System.Windows.Forms;
using Brander.BusinessObjects;
using System.ComponentModel;
using Brander.Extensions;
using QuabeRa.Utils.Helper;
using System;

namespace Brander.Editors {
    [ToolboxItem(false)]
    public class FormImageEditor : PictureEdit, INotifyPropertyChanged {

        FormImageMenu menu;
        /// <summary>
        /// Starts as an empty FormImage, so the getter returns an object before anything is
        /// assigned.
        /// </summary>
        FormImage formImage = new FormImage();

        public FormImageEditor() : base() {
        }

        public FormImage FormImage {
            get {
                return formImage;
            }
            set {
                formImage = value;
                // The value is stored even without an image name, but then the shown Image stays
                // as it was and no PropertyChanged is raised.
                if (String.IsNullOrEmpty(formImage.ImageName))
                    return;
                if (formImage.Image == null) {
                    // With no image of its own, the picture comes from the embedded resource named
                    // after the image; an ImageName of "Save" reads "Images.Save_32x32.png".
                    Image = new Bitmap(ResourceHelper.GetEmbeddedResource("QuabeRa.Images", $"Images.{formImage.ImageName}_32x32.png"));
                } else {
                    Image = formImage.Image;
                }
                RaisePropertyChanged("FormImage");
            }
        }

        protected override DevExpress.XtraEditors.Controls.PictureMenu Menu {
            get {
                // Built once and reused, so the base editor's context menu carries FormImageMenu's
                // load behaviour.
                if (menu == null)
                    menu = new FormImageMenu(this);
                return menu;
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e) {
            base.OnMouseDoubleClick(e);
            // Only a left double-click inside the edit area, on an editable editor whose menu is
            // enabled, fires a click on the menu item at index 4.
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && Properties.ShowMenu && !Properties.ReadOnly) {
                EditHitInfo viewInfo = ViewInfo.CalcHitInfo(new Point(e.X, e.Y));
                if (viewInfo.IsInEdit)
                    Menu.Items[4].GenerateClickEvent();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
