using QuabeRa.Automation.Browser.Interfaces;

namespace QuabeRa.Automation.Browser
{
    /// <summary>
    /// The designer's browser without a window, on headless Chromium.
    /// </summary>
    public class BrireraHeadlessDesignerBrowser : BrireraBrowser, IHeadlessBrowser
    {
        protected override bool Headless
        {
            get { return true; }
        }
    }
}
