// Stand-in for DevExpress WinForms: the settings of a button editor: its buttons.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
        }

        public EditorButtonCollection Buttons { get; private set; }

        public override BaseEdit CreateEditor()
        {
            return Attach(new ButtonEdit());
        }
    }
}
