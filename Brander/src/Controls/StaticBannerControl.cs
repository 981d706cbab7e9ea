/*
 * Fills the control with the banner's image, zoomed to fit; only a banner with a non-empty URL
 * gets a hand cursor and a click that opens that URL with Process.Start.
 */
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brander.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Shows a banner image of the brand, opening its address when clicked
    /// </summary>
    public class StaticBannerControl : XtraUserControl
    {
        public StaticBannerControl(BrandStaticImageObject banner)
        {
            PictureBox picture = new PictureBox { Dock = DockStyle.Fill, Image = banner.Image, SizeMode = PictureBoxSizeMode.Zoom };
            if (!string.IsNullOrEmpty(banner.URL))
            {
                picture.Cursor = Cursors.Hand;
                // banner.URL is read again on each click, not when the handler is attached.
                picture.Click += (sender, e) => Process.Start(banner.URL);
            }
            Controls.Add(picture);
        }
    }
}
