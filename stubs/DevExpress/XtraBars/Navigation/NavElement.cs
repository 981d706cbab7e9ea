// Stand-in for DevExpress WinForms: a clickable element of a tile navigation pane (caption, glyph).
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraBars.Navigation
{
    public delegate void NavElementClickEventHandler(object sender, NavElementEventArgs e);

    public class NavElementEventArgs : EventArgs
    {
        public NavElementEventArgs(NavElement element)
        {
            Element = element;
        }

        public NavElement Element { get; private set; }
    }

    public class NavElement : Component, IChangeSource
    {
        string caption;
        Image glyph;
        bool visible = true;

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; OnChanged(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        public event NavElementClickEventHandler ElementClick;

        internal void OnElementClick()
        {
            if (ElementClick != null)
            {
                ElementClick(this, new NavElementEventArgs(this));
            }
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
}
