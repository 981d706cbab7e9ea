// Stand-in for DevExpress WinForms: a named group of item links on a ribbon page.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup : ChangeNotifyingComponent
    {
        string text;

        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection();
            ((IChangeSource)ItemLinks).Changed += (s, e) => OnChanged();
        }

        public RibbonPageGroup(string text) : this()
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        public bool AllowTextClipping { get; set; }

        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    public class RibbonPageGroupCollection : ChangeNotifyingCollection<RibbonPageGroup>
    {
    }
}
