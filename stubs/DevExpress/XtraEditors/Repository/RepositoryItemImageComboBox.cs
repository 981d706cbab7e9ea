// Stand-in for DevExpress WinForms: the settings of an image combo box editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
    }
}
