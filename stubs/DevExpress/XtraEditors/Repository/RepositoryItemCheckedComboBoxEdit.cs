// Stand-in for DevExpress WinForms: the settings of a checked combo box, edited here as a button editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
    }
}
