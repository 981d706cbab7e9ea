// Stand-in for DevExpress WinForms: a context menu's items.
using System.Collections.Generic;

namespace DevExpress.Utils.Menu
{
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu()
            : base(string.Empty)
        {
            Items = new List<DXMenuItem>();
        }
    }
}
