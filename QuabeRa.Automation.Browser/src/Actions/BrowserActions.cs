using System;
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;

namespace QuabeRa.Automation.Browser.Actions
{
    /// <summary>
    /// A chain of user actions on a driver. Perform runs the chain and starts a new one, so the
    /// steps already performed are not run again.
    /// </summary>
    public class BrowserActions : IDisposable
    {
        private IWebDriver driver;
        private OpenQA.Selenium.Interactions.Actions chain;

        /// <summary>
        /// Constructor called with the web driver the actions run on.
        /// </summary>
        /// <param name="webDriver"></param>
        public BrowserActions(IWebDriver webDriver)
        {
            this.driver = webDriver;
            this.chain = new OpenQA.Selenium.Interactions.Actions(driver);
        }

        public void Click() { chain.Click(); }

        public void Click(IWebElement element) { chain.Click(element); }

        public void ClickAndHold() { chain.ClickAndHold(); }

        public void ClickAndHold(IWebElement element) { chain.ClickAndHold(element); }

        public void Release(IWebElement element) { chain.Release(element); }

        public void DoubleClick() { chain.DoubleClick(); }

        public void DoubleClick(IWebElement element) { chain.DoubleClick(element); }

        public void ContextClick() { chain.ContextClick(); }

        public void ContextClick(IWebElement element) { chain.ContextClick(element); }

        public void MoveToElement(IWebElement element) { chain.MoveToElement(element); }

        public void MoveToElement(IWebElement element, int offsetX, int offsetY) { chain.MoveToElement(element, offsetX, offsetY); }

        public void MoveByOffset(int offsetX, int offsetY) { chain.MoveByOffset(offsetX, offsetY); }

        public void DragAndDrop(IWebElement source, IWebElement target) { chain.DragAndDrop(source, target); }

        public void DragAndDropToOffset(IWebElement element, int offsetX, int offsetY) { chain.DragAndDropToOffset(element, offsetX, offsetY); }

        public void KeyDown(string key) { chain.KeyDown(key); }

        public void KeyDown(IWebElement element, string key) { chain.KeyDown(element, key); }

        public void KeyUp(string key) { chain.KeyUp(key); }

        public void KeyUp(IWebElement element, string key) { chain.KeyUp(element, key); }

        public void SendKeys(IWebElement element, string text) { chain.SendKeys(element, text); }

        /// <summary>
        /// Performs the steps added since the last call.
        /// </summary>
        public void Perform()
        {
            chain.Perform();
            chain = new OpenQA.Selenium.Interactions.Actions(driver);
        }

        /// <summary>
        /// Drops the steps not performed.
        /// </summary>
        public void Dispose()
        {
            chain = null;
        }
    }
}
