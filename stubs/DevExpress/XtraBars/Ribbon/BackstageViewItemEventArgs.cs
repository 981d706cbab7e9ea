// Stand-in for DevExpress WinForms: the backstage view item that was clicked.
using System;

namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; private set; }
    }
}
