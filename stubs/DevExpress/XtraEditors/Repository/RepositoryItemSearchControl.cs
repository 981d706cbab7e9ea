// Stand-in for DevExpress WinForms: the settings of a search box (a button editor with clear and search
// buttons); how default buttons show is a stored value.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSearchControl : RepositoryItemButtonEdit
    {
        public ShowDefaultButtonsMode ShowDefaultButtonsMode { get; set; }
    }

    public enum ShowDefaultButtonsMode
    {
        Default,
        Always,
        AutoShowClear,
        AutoChangeSearchToClear
    }
}
