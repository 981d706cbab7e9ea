using OpenQA.Selenium;

namespace QuabeRa.Automation.Browser.Elements
{
    /// <summary>
    /// A table element of the page.
    /// </summary>
    public class PageTableElement : PageElement
    {
        /// <summary>
        /// Constructor called with the web element and the web driver.
        /// </summary>
        /// <param name="webElement"></param>
        /// <param name="webDriver"></param>
        public PageTableElement(IWebElement webElement, IWebDriver webDriver)
            : base(webElement, webDriver)
        { }
    }
}
