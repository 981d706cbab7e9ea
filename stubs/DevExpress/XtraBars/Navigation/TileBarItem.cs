// Stand-in for DevExpress WinForms: the tile of a navigation category (its elements; drop-down colours are
// stored values).
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Navigation
{
    public class TileBarItem
    {
        public TileBarItem()
        {
            Elements = new List<TileItemElement>();
            DropDownOptions = new TileBarDropDownOptions();
        }

        public string Name { get; set; }

        public List<TileItemElement> Elements { get; private set; }

        public TileBarDropDownOptions DropDownOptions { get; private set; }
    }

    public class TileBarDropDownOptions
    {
        public Color BeakColor { get; set; }
    }
}
