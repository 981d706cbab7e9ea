// Stand-in for DevExpress WinForms: a bar item's small and large images.
using System;
using System.Drawing;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Only two images are kept here; DevExpress also has SVG images and image indexes.
    /// </summary>
    public class BarItemImageOptions
    {
        Image image;
        Image largeImage;

        internal event EventHandler Changed;

        public Image Image
        {
            get { return image; }
            set { image = value; OnChanged(); }
        }

        public Image LargeImage
        {
            get { return largeImage; }
            set { largeImage = value; OnChanged(); }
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
