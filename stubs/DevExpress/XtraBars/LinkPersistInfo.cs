// Stand-in for DevExpress WinForms: an item of a sub menu, as the designer lists it.
namespace DevExpress.XtraBars
{
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(BarLinkUserDefines.None, item, BarItemPaintStyle.Standard)
        {
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
        {
            UserDefine = userDefine;
            Item = item;
            PaintStyle = paintStyle;
        }

        public BarItem Item { get; private set; }

        public BarLinkUserDefines UserDefine { get; private set; }

        public BarItemPaintStyle PaintStyle { get; private set; }
    }

    public class LinksPersistInfo : ChangeNotifyingCollection<LinkPersistInfo>
    {
    }
}
