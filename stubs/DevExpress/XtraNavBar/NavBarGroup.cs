// Stand-in for DevExpress WinForms: a group of a navigation bar, here holding a control container; its height and
// style are stored.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public class NavBarGroup
    {
        public string Name { get; set; }

        public string Caption { get; set; }

        public NavBarGroupControlContainer ControlContainer { get; set; }

        public bool Expanded { get; set; }

        public int GroupClientHeight { get; set; }

        public NavBarGroupStyle GroupStyle { get; set; }
    }

    public class NavBarGroupControlContainer : Panel
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public enum NavBarGroupStyle
    {
        Default,
        ControlContainer
    }

    public class NavBarLinkEventArgs : EventArgs
    {
    }
}
