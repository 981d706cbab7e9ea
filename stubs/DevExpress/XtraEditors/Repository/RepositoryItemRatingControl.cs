// Stand-in for DevExpress WinForms: the settings of a rating editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRatingControl : RepositoryItem
    {
    }
}
