/*
 * A button editor whose value is a skin name picked from a SkinMenuBuilder dialog; typed
 * characters are swallowed, so the text comes from the dialog.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brander.Editors {
    public class SoftwareSkinEditor : ButtonEdit {
        /// <summary>
        /// The full skin list and all previews are built when this editor is constructed.
        /// </summary>
        SkinMenuBuilder skinMenu = new SkinMenuBuilder();
        public SoftwareSkinEditor() : base() {
            this.ButtonClick += SoftwareSkinEditor_ButtonClick;
            this.KeyPress += SoftwareSkinEditor_KeyPress;
        }

        void SoftwareSkinEditor_KeyPress(object sender, KeyPressEventArgs e) {
            e.Handled = true;
        }

        private void SoftwareSkinEditor_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            if (skinMenu.ShowMenu() == DialogResult.OK) {
                // May be an empty string if OK is returned with no item selected.
                this.EditValue = skinMenu.GetSelectedSkinName();
            }
        }
    }
}
