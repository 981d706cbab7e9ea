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

        private class BrowserControl : UserControl, IBrowserControl
        {
            private readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };

            public BrowserControl()
            {
                Controls.Add(browser);
            }

            public void BrowserLoad(string url)
            {
                if (!string.IsNullOrEmpty(url))
                {
                    browser.Navigate(url);
                }
            }
        }
    }
}
