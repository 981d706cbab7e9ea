// Stand-in for DevExpress WinForms: a ribbon page (a tab) holding groups; MergeOrder places it among merged pages.
using System;
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPage : Component, IChangeSource
    {
        string text;
        bool visible = true;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection();
            ((IChangeSource)Groups).Changed += (s, e) => OnChanged();
        }

        public RibbonPage(string text) : this()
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

        public int MergeOrder { get; set; }

        public RibbonPageGroupCollection Groups { get; private set; }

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

    public class RibbonPageCollection : ChangeNotifyingCollection<RibbonPage>
    {
    }
}
