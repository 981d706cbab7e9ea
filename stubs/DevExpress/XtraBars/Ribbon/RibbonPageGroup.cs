// Stand-in for DevExpress WinForms: a named group of item links on a ribbon page.
using System;
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup : Component, IChangeSource
    {
        string text;
        bool visible = true;

        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection();
            ((IChangeSource)ItemLinks).Changed += (s, e) => OnChanged();
        }

        public RibbonPageGroup(string text) : this()
        {
            this.text = text;
        }

        public string Name { get; set; }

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

        public bool AllowTextClipping { get; set; }

        public BarItemLinkCollection ItemLinks { get; private set; }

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

    public class RibbonPageGroupCollection : ChangeNotifyingCollection<RibbonPageGroup>
    {
    }
}
