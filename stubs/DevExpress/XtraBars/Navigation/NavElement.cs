// Stand-in for DevExpress WinForms: a clickable element of a tile navigation pane (caption, glyph).
using System;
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

    public class NavElement : ChangeNotifyingComponent
    {
        string caption;
        Image glyph;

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

        public event NavElementClickEventHandler ElementClick;

        internal void OnElementClick()
        {
            if (ElementClick != null)
            {
                ElementClick(this, new NavElementEventArgs(this));
            }
        }
    }
}
