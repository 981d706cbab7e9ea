using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using QuabeRa.Browser.Interfaces;

namespace QuabeRa.Browser.Helper
{
    /// <summary>
    /// Makes the browser controls that show web pages in a window
    /// </summary>
    public static class BrowserHelper
    {
        /// <summary>
        /// A browser control showing a page
        /// </summary>
        public static IBrowserControl GetBrowser(string url)
        {
            BrowserControl browser = new BrowserControl();
            browser.BrowserLoad(url);
            return browser;
        }

        /// <summary>
        /// Shows the page's address, and the page in a web browser on Windows; where the web
        /// browser renders nothing (Mono), the page's text as it is loaded from its address
        /// </summary>
        private class BrowserControl : UserControl, IBrowserControl
        {
            private readonly Label address = new Label { Dock = DockStyle.Top, AutoEllipsis = true };
            private readonly WebBrowser browser;
            private readonly TextBox text;

            public BrowserControl()
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
                    Controls.Add(text);
                }
                else
                {
                    browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
                    Controls.Add(browser);
                }
                Controls.Add(address);
            }

            public void BrowserLoad(string url)
            {
                address.Text = url;
                if (string.IsNullOrEmpty(url))
                {
                    return;
                }
                if (browser != null)
                {
                    browser.Navigate(url);
                    return;
                }
                // The text box's window is made on this thread, so that the page's text comes
                // back to it
                IntPtr handle = text.Handle;
                ThreadPool.QueueUserWorkItem(state =>
                {
                    string shown;
                    try
                    {
                        HtmlAgilityPack.HtmlDocument page = new HtmlAgilityPack.HtmlDocument();
                        using (WebClient client = new WebClient())
                        {
                            page.LoadHtml(client.DownloadString(new Uri(url)));
                        }
                        shown = WebUtility.HtmlDecode(string.Join(Environment.NewLine, page.DocumentNode.Descendants("#text").Select(node => node.InnerText.Trim()).Where(line => line.Length > 0)));
                    }
                    catch (Exception e) when (e is WebException || e is UriFormatException)
                    {
                        shown = e.Message;
                    }
                    text.BeginInvoke(new Action(() => text.Text = shown));
                });
            }
        }
    }
}
