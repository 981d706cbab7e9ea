// Stand-in for DevExpress WinForms: a command shown by ribbons and status bars (caption, images, enabled,
// visibility); the controls showing it follow its changes and raise ItemClick when it is clicked.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public class BarItem : Component, IChangeSource
    {
        string caption;
        bool enabled = true;
        BarItemVisibility visibility;
        RibbonItemStyles ribbonStyle = RibbonItemStyles.All;

        public BarItem()
        {
            ImageOptions = new BarItemImageOptions();
            ImageOptions.Changed += (s, e) => OnChanged();
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    OnChanged();
                }
            }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility != value)
                {
                    visibility = value;
                    OnChanged();
                }
            }
        }

        public RibbonItemStyles RibbonStyle
        {
            get { return ribbonStyle; }
            set { ribbonStyle = value; OnChanged(); }
        }

        public BarItemImageOptions ImageOptions { get; private set; }

        public Image Glyph
        {
            get { return ImageOptions.Image; }
            set { ImageOptions.Image = value; }
        }

        public Image LargeGlyph
        {
            get { return ImageOptions.LargeImage; }
            set { ImageOptions.LargeImage = value; }
        }

        public event ItemClickEventHandler ItemClick;

        internal event EventHandler Changed;

        event EventHandler IChangeSource.Changed
        {
            add { Changed += value; }
            remove { Changed -= value; }
        }

        protected void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        public void PerformClick()
        {
            OnClick(null);
        }

        internal virtual void OnClick(BarItemLink link)
        {
            if (Enabled && ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this, link));
            }
        }
    }
}
