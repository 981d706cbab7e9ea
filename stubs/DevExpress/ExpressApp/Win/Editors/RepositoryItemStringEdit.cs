// Stand-in for DevExpress XAF WinForms: the settings of a text editor of a string property of a given length.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class RepositoryItemStringEdit : RepositoryItemTextEdit
    {
        public RepositoryItemStringEdit()
        {
        }

        public RepositoryItemStringEdit(int maxLength)
        {
            MaxLength = maxLength;
        }

        public int MaxLength { get; set; }
    }
}
