// Stand-in for DevExpress WinForms: a category element of a tile navigation pane, with its tile.
namespace DevExpress.XtraBars.Navigation
{
    public class TileNavCategory : NavElement
    {
        public TileNavCategory()
        {
            Tile = new TileBarItem();
        }

        public TileBarItem Tile { get; private set; }

        public TileNavCategoryCollection OwnerCollection { get; set; }
    }

    public class TileNavCategoryCollection : ChangeNotifyingCollection<TileNavCategory>
    {
    }
}
