// Stand-in for DevExpress WinForms: the settings of an on/off switch.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemToggleSwitch : RepositoryItem
    {
        public bool ShowText { get; set; }
    }
}
