// Stand-in for DevExpress WinForms: the settings of a text editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public override BaseEdit CreateEditor()
        {
            return Attach(new TextEdit());
        }
    }
}
