// Stand-in for DevExpress WinForms: a category of contextual ribbon pages, shown while the category is visible.

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCategory : ChangeNotifyingComponent
    {

        public RibbonPageCategory()
        {
            Pages = new RibbonPageCollection();
            ((IChangeSource)Pages).Changed += (s, e) => OnChanged();
        }

        public string Text { get; set; }

        public RibbonPageCollection Pages { get; private set; }
    }

    public class RibbonPageCategoryCollection : ChangeNotifyingCollection<RibbonPageCategory>
    {
    }
}
