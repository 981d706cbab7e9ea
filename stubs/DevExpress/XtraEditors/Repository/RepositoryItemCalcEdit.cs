// Stand-in for DevExpress WinForms: the settings of a calculator editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
    }
}
