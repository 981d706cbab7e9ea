// Stand-in for DevExpress WinForms: the settings of a button editor: its buttons.
using DevExpress.Utils;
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

        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();

        public TextEditStyles TextEditStyle { get; set; }

        public ShowDropDown ShowDropDown { get; set; }

        public override BaseEdit CreateEditor()
        {
            return Attach(new ButtonEdit());
        }
    }
}
