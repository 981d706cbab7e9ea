// Stand-in for DevExpress XAF WinForms: a file data editor: shows the file's name; its button loads a file chosen
// in an open file dialog into the file object (a new one where there is none).
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.Persistent.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.ExpressApp.FileAttachments.Win
{
    public class FileDataEdit : ButtonEdit
    {
        readonly Func<object> createFileData;

        public FileDataEdit(Func<object> createFileData)
        {
            this.createFileData = createFileData;
            TextBox.ReadOnly = true;
        }

        public void LoadFile(string fileName)
        {
            IFileData fileData = EditValue as IFileData ?? (IFileData)createFileData();
            using (FileStream stream = File.OpenRead(fileName))
            {
                fileData.LoadFromStream(Path.GetFileName(fileName), stream);
            }
            EditValue = null;
            EditValue = fileData;
        }

        protected override void ShowEditValue(object value)
        {
            IFileData fileData = value as IFileData;
            base.ShowEditValue(fileData == null ? null : fileData.FileName);
        }

        protected override void OnButtonClick(EditorButton button)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadFile(dialog.FileName);
                }
            }
            base.OnButtonClick(button);
        }
    }
}
