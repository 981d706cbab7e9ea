// Stand-in for DevExpress XAF WinForms: the editor of date properties and its settings (the date editor's, set up
// from the model's mask and format by Init).
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class DateTimeEdit : DateEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDateTimeEdit();
        }
    }

    public class RepositoryItemDateTimeEdit : RepositoryItemDateEdit
    {
        public void Init(string editMask, string displayFormat)
        {
            Mask.EditMask = editMask;
            DisplayFormat.FormatString = displayFormat;
        }
    }
}
