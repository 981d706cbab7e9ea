// Stand-in for DevExpress WinForms: the client area of a gallery control: it draws the visible items in centred
// rows (the image shrunk to fit the item size, the caption below, a checked item framed) and raises the
// gallery's ItemClick for the item clicked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryControlClient : Control
    {
        public GalleryControlClient()
        {
            Dock = DockStyle.Fill;
            DoubleBuffered = true;
        }

        public GalleryControl GalleryControl { get; set; }

        List<GalleryItem> Items()
        {
            List<GalleryItem> items = new List<GalleryItem>();
            GalleryControl.Gallery.Groups.ForEach(g => items.AddRange(g.Items.FindAll(i => i.Visible)));
            return items;
        }

        Rectangle Cell(int index, int count)
        {
            GalleryControlGallery gallery = GalleryControl.Gallery;
            int gap = gallery.DistanceBetweenItems, w = gallery.ItemSize.Width, h = gallery.ItemSize.Height + (gallery.ShowItemText ? Font.Height + 4 : 0);
            int perRow = Math.Max(1, (Width + gap) / (w + gap)), inRow = Math.Min(perRow, count - index / perRow * perRow);
            return new Rectangle((Width - inRow * (w + gap) + gap) / 2 + index % perRow * (w + gap), index / perRow * (h + gap), w, h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size size = GalleryControl.Gallery.ItemSize;
            List<GalleryItem> items = Items();
            for (int i = 0; i < items.Count; i++)
            {
                GalleryItem item = items[i];
                Rectangle r = Cell(i, items.Count);
                item.Owner = this;
                if (item.Image != null)
                {
                    double scale = Math.Min(1, Math.Min((double)size.Width / item.Image.Width, (double)size.Height / item.Image.Height));
                    int iw = (int)(item.Image.Width * scale), ih = (int)(item.Image.Height * scale);
                    e.Graphics.DrawImage(item.Image, r.X + (size.Width - iw) / 2, r.Y + (size.Height - ih) / 2, iw, ih);
                }
                if (GalleryControl.Gallery.ShowItemText)
                {
                    TextRenderer.DrawText(e.Graphics, item.Caption, Font, new Rectangle(r.X - 8, r.Y + size.Height + 2, r.Width + 16, Font.Height), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPrefix);
                }
                if (item.Checked)
                {
                    e.Graphics.DrawRectangle(SystemPens.Highlight, r.X - 2, r.Y - 2, r.Width + 3, r.Height + 3);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            List<GalleryItem> items = Items();
            int index = items.FindIndex(i => Cell(items.IndexOf(i), items.Count).Contains(e.Location));
            if (index >= 0)
            {
                GalleryControl.Gallery.OnItemClick(GalleryControl, items[index]);
                Invalidate();
            }
        }
    }
}
