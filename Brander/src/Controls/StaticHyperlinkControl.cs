/*
 * Shows one brand hyperlink as a label that fills the control and shows the hyperlink's caption; a
 * click passes the hyperlink's URL to Process.Start.
 */
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brander.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Shows a hyperlink of the brand
    /// </summary>
    public class StaticHyperlinkControl : XtraUserControl
    {
        public StaticHyperlinkControl(BrandStaticHyperlinkObject hyperlink)
        {
            LinkLabel link = new LinkLabel { Dock = DockStyle.Fill, Text = hyperlink.HyperlinkCaption };
            // The URL is read when the click happens, so a URL changed after construction is the
            // one that opens.
            link.LinkClicked += (sender, e) => Process.Start(hyperlink.HyperlinkURL);
            Controls.Add(link);
        }
    }
}
