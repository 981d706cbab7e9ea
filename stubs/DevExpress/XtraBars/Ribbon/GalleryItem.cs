// Stand-in for DevExpress WinForms: gallery items (caption, tag, image, checked), their groups and the click
// event; a new image redraws the client showing the item.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItem
    {
        Image image;

        public string Caption { get; set; }

        public object Tag { get; set; }

        public bool Visible { get; set; } = true;

        public bool Checked { get; set; }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                if (Owner != null)
                {
                    Owner.Invalidate();
                }
            }
        }

        internal Control Owner { get; set; }
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }

        public GalleryItemGroupCaptionAlignment CaptionAlignment { get; set; }

        public List<GalleryItem> Items { get; } = new List<GalleryItem>();
    }

    public enum GalleryItemGroupCaptionAlignment
    {
        Left,
        Center
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item)
        {
            Item = item;
        }

        public GalleryItem Item { get; }
    }
}
