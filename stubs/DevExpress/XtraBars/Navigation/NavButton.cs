// Stand-in for DevExpress WinForms: a button of a tile navigation pane, at its left or right side.
namespace DevExpress.XtraBars.Navigation
{
    public enum NavButtonAlignment
    {
        Default,
        Left,
        Right
    }

    public class NavButton : NavElement
    {
        public NavButtonAlignment Alignment { get; set; }
    }

    public class NavButtonCollection : ChangeNotifyingCollection<NavButton>
    {
    }
}
