// Stand-in for DevExpress WinForms pivot grid: the menu a pivot grid is about to show, which handlers may change.
using System;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraPivotGrid
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(DXPopupMenu menu)
        {
            Menu = menu;
        }

        public DXPopupMenu Menu { get; private set; }
    }
}
