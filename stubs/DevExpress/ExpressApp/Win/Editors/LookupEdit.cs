// Stand-in for DevExpress XAF WinForms: the lookup editor: a combo box of objects without typing.
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class LookupEdit : ComboBoxEdit
    {
        public LookupEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }
    }
}
