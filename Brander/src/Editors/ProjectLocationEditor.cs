/*
 * A button editor whose button opens a file dialog limited to .brirera project files and puts the
 * chosen path into EditValue.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using System.Windows.Forms;
namespace Brander.Editors {
    public class ProjectLocationEditor : ButtonEdit {
        OpenFileDialog openFile;
        const string filter = "BRIRERA Project|*.brirera";
        public ProjectLocationEditor() : base() {
            this.ButtonClick += ProjectLocationEditor_ButtonClick;
        }

        private void ProjectLocationEditor_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // The dialog is built on the first click and reused afterwards.
            if (openFile == null) {
                openFile = new OpenFileDialog();
                openFile.Filter = filter;
            }
            // Shown with the editor's parent as owner; cancelling leaves EditValue as it was.
            if (openFile.ShowDialog(this.Parent) == DialogResult.OK) {
                this.EditValue = openFile.FileName;
            }
        }
    }
}
