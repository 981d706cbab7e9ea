// Stand-in for DevExpress WinForms: the navigation bar entry that was clicked.
using System;

namespace DevExpress.XtraBars.Navigation
{
    public delegate void NavigationBarItemClickEventHandler(object sender, NavigationBarItemEventArgs e);

    public class NavigationBarItemEventArgs : EventArgs
    {
        public NavigationBarItemEventArgs(NavigationBarItem item)
        {
            Item = item;
        }

        public NavigationBarItem Item { get; private set; }
    }
}
