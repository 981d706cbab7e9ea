// Stand-in for DevExpress WinForms: a ribbon page (a tab) holding groups; MergeOrder places it among merged pages.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPage : ChangeNotifyingComponent
    {
        string text;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection();
            ((IChangeSource)Groups).Changed += (s, e) => OnChanged();
        }

        public RibbonPage(string text) : this()
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        public int MergeOrder { get; set; }

        public RibbonPageGroupCollection Groups { get; private set; }
    }

    public class RibbonPageCollection : ChangeNotifyingCollection<RibbonPage>
    {
    }
}
