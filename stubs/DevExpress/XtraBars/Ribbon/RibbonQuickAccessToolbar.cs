// Stand-in for DevExpress WinForms: the ribbon's quick access toolbar settings (stored values; the toolbar is
// not shown).
namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }
}
