// Stand-in for DevExpress WinForms: the settings of a colour editor: its drop-down button.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemColorEdit()
        {
            Buttons.Add(new EditorButton(ButtonPredefines.Combo));
        }
    }
}
