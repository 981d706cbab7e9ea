// Stand-in for DevExpress WinForms: a bar item that drops down a menu of other items.
namespace DevExpress.XtraBars
{
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinksPersistInfo();
        }

        public LinksPersistInfo LinksPersistInfo { get; private set; }
    }
}
