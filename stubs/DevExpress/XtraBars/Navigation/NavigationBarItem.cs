// Stand-in for DevExpress WinForms: an entry of the office navigation bar (text and a tag).
using System;
using System.ComponentModel;

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationBarItem : Component, IChangeSource
    {
        string text;
        bool visible = true;

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        internal event EventHandler Changed;

        event EventHandler IChangeSource.Changed
        {
            add { Changed += value; }
            remove { Changed -= value; }
        }

        void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    public class NavigationBarItemCollection : ChangeNotifyingCollection<NavigationBarItem>
    {
    }
}
