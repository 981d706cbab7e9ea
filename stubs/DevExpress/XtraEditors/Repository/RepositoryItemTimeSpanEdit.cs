// Stand-in for DevExpress WinForms: the settings of a time span editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTimeSpanEdit : RepositoryItemButtonEdit
    {
    }
}
