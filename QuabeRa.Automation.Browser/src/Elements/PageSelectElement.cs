using OpenQA.Selenium;

namespace QuabeRa.Automation.Browser.Elements
{
    /// <summary>
    /// A select element of the page.
    /// </summary>
    public class PageSelectElement : PageElement
    {
        /// <summary>
        /// Constructor called with the web element and the web driver.
        /// </summary>
        /// <param name="webElement"></param>
        /// <param name="webDriver"></param>
        public PageSelectElement(IWebElement webElement, IWebDriver webDriver)
            : base(webElement, webDriver)
        { }
    }
}
