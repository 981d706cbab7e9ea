// Stand-in for DevExpress XAF WinForms: the editor of long text: a multi-line text editor.
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class LargeStringEdit : MemoEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoExEdit();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox.MaxLength = ((RepositoryItemMemoExEdit)Properties).MaxLength > 0 ? ((RepositoryItemMemoExEdit)Properties).MaxLength : 32767;
            TextBox.ScrollBars = ((RepositoryItemMemoExEdit)Properties).ScrollBars;
        }
    }
}
