/*
 * A picture context menu whose load action picks a FormImage from an ObjectImageForm dialog rather
 * than a file, and hands it to the owning FormImageEditor.
 */
using Brander.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Windows.Forms;

namespace Brander.Editors {
    public class FormImageMenu : PictureMenu {

        /// <summary>
        /// One dialog per menu, reused on every load.
        /// </summary>
        ObjectImageForm imageForm = new ObjectImageForm();

        public FormImageMenu(IPictureMenu menuControl) : base(menuControl) {
        }

        protected override void OnClickedLoad(object sender, EventArgs e) {
            // Cancel or a null selection leaves the editor unchanged; an exception from the
            // FormImage setter is shown in a message box instead of propagating.
            if (imageForm.ShowDialog() == DialogResult.OK) {
                if (imageForm.SelectedImage != null) {
                    try {
                        ((FormImageEditor)MenuControl).FormImage = imageForm.SelectedImage;
                    } catch (Exception ex) {
                        XtraMessageBox.Show(ex.Message, "Form Image Error");
                    }
                }
            }
        }
    }
}
