// Stand-in for DevExpress WinForms: a gallery control: a panel holding the client that shows its gallery; the
// gallery's groups of items, its item size and spacing, whether item captions show, and its ItemClick (with
// single check: the clicked item checked, the others not; a checked one clicked again unchecked). Colours,
// scroll bar, design indexes and border are stored.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryControl : Panel, ISupportInitialize
    {
        public GalleryControlGallery Gallery { get; } = new GalleryControlGallery();

        public new BorderStyles BorderStyle { get; set; }

        public int DesignGalleryGroupIndex { get; set; }

        public int DesignGalleryItemIndex { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class GalleryControlGallery
    {
        public List<GalleryItemGroup> Groups { get; } = new List<GalleryItemGroup>();

        public Color BackColor { get; set; }

        public HorzAlignment ContentHorzAlignment { get; set; }

        public int DistanceBetweenItems { get; set; }

        public bool DrawImageBackground { get; set; }

        public Size ImageSize { get; set; }

        public ItemCheckMode ItemCheckMode { get; set; }

        public ImageLayoutMode ItemImageLayout { get; set; }

        public Size ItemSize { get; set; } = new Size(64, 64);

        public bool ShowGroupCaption { get; set; }

        public bool ShowItemText { get; set; }

        public ShowScrollBar ShowScrollBar { get; set; }

        public event GalleryItemClickEventHandler ItemClick;

        internal void OnItemClick(object sender, GalleryItem item)
        {
            if (ItemCheckMode == ItemCheckMode.SingleCheck)
            {
                bool check = !item.Checked;
                foreach (GalleryItemGroup group in Groups)
                {
                    group.Items.ForEach(i => i.Checked = false);
                }
                item.Checked = check;
            }
            if (ItemClick != null)
            {
                ItemClick(sender, new GalleryItemClickEventArgs(item));
            }
        }
    }
}
