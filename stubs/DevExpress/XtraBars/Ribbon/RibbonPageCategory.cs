// Stand-in for DevExpress WinForms: a category of contextual ribbon pages, shown while the category is visible.
using System;
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageCategory : Component, IChangeSource
    {
        bool visible = true;

        public RibbonPageCategory()
        {
            Pages = new RibbonPageCollection();
            ((IChangeSource)Pages).Changed += (s, e) => OnChanged();
        }

        public string Name { get; set; }

        public string Text { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        public RibbonPageCollection Pages { get; private set; }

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

    public class RibbonPageCategoryCollection : ChangeNotifyingCollection<RibbonPageCategory>
    {
    }
}
