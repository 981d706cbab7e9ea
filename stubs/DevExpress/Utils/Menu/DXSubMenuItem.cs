// Stand-in for DevExpress WinForms: a menu item holding the items of a sub-menu.
using System.Collections.Generic;

namespace DevExpress.Utils.Menu
{
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem(string caption)
            : base(caption, null)
        {
        }

        public List<DXMenuItem> Items { get; protected set; }
    }
}
