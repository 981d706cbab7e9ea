// Stand-in for DevExpress WinForms: an entry of the office navigation bar (text and a tag).

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationBarItem : ChangeNotifyingComponent
    {
        string text;

        public object Tag { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }
    }

    public class NavigationBarItemCollection : ChangeNotifyingCollection<NavigationBarItem>
    {
    }
}
