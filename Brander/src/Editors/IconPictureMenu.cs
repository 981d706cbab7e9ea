/*
 * A picture context menu whose load action offers only .ico files and routes the chosen file
 * through the owning IconPictureEdit.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using System;
using System.Windows.Forms;
namespace Brander.Editors {
    public class IconPictureMenu : PictureMenu {
        OpenFileDialog openDialog = new OpenFileDialog();
        public IconPictureMenu(IPictureMenu menuControl)
            : base(menuControl) {
            openDialog.Filter = "Icon Files|*.ico";
        }
        protected override void OnClickedLoad(object sender, EventArgs e) {
            // The path is set on the owner first, which records it and loads the picture; the same
            // file is then read again and passed to PasteImage.
            if (openDialog.ShowDialog() == DialogResult.OK&&!String.IsNullOrEmpty(openDialog.FileName)) {
                ((IconPictureEdit)MenuControl.OwnerControl).ImagePath = openDialog.FileName;
                this.PasteImage(System.Drawing.Image.FromFile(openDialog.FileName));
                
            }
        }
    }
}
