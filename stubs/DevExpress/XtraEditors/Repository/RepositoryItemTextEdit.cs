// Stand-in for DevExpress WinForms: the settings of a text editor.
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();

        public override BaseEdit CreateEditor()
        {
            return Attach(new TextEdit());
        }
    }
}
