// Stand-in for DevExpress WinForms: a text element shown on a tile.
namespace DevExpress.XtraEditors
{
    public class TileItemElement
    {
        public string Text { get; set; }
    }
}
