/*
 * Drives Chromium through a Selenium ChromeDriver. The settings properties are read only by
 * Initialize, which builds the chromedriver service and Chrome options, starts the driver, creates
 * the shared action chain and registers the run under a new Guid. Navigation, search, screenshot,
 * alert and frame methods call the driver at once, while the pointer and key methods only queue
 * steps until PerformActions. Every search goes through GetBy, which turns PageSearchCriteria into
 * a Selenium locator. Members that use the driver or the chain need Initialize to have run, since
 * both are null before it and after Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using QuabeRa.Automation.Browser.Actions;
using QuabeRa.Automation.Browser.BusinessObjects;
using QuabeRa.Automation.Browser.Elements;
using QuabeRa.Automation.Browser.Enums;
using QuabeRa.Automation.Browser.Interfaces;

namespace QuabeRa.Automation.Browser
{
    /// <summary>
    /// Browser on Chromium through chromedriver. Each start is tracked by ChromeScriptRepository.
    /// </summary>
    public class BrireraBrowser : IBrowser, IDesignerBrowser, IDisposable
    {
        /// <summary>
        /// Null before Initialize and after Dispose; IsInitialized reports exactly this.
        /// </summary>
        private IWebDriver driver;
        /// <summary>
        /// One chain shared by all action methods, so steps from separate calls pile up until
        /// PerformActions runs them.
        /// </summary>
        private BrowserActions actions;
        /// <summary>
        /// Key of this run in ChromeScriptRepository; Dispose passes it back to close the run.
        /// </summary>
        private Guid browserId;

        public BrireraBrowser()
        {
            // Images load unless this is turned off before Initialize.
            LoadImages = true;
        }

        #region Settings

        public bool IsInitialized
        {
            get { return driver != null; }
        }

        /// <summary>
        /// Read only by Initialize, so a change after the browser has started has no effect on it.
        /// </summary>
        public bool LoadImages { get; set; }

        /// <summary>
        /// Null or empty keeps Chromium's own user agent.
        /// </summary>
        public string UserAgent { get; set; }

        /// <summary>
        /// The folder Chromium keeps its profile in, cookies included
        /// </summary>
        public string CookiePath { get; set; }

        /// <summary>
        /// Seconds a search waits for an element to appear
        /// </summary>
        public double WaitTime { get; set; }

        /// <summary>
        /// Null means no proxy; otherwise Host and Port are joined and used for both HTTP and HTTPS
        /// traffic.
        /// </summary>
        public ProxyObject Proxy { get; set; }

        /// <summary>
        /// Port of chromedriver, any free one when 0
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Whether Chromium runs without a window
        /// </summary>
        protected virtual bool Headless
        {
            // The headless subclass overrides this to true; only Initialize reads it.
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Starts chromedriver and Chromium with the settings and registers the run.
        /// </summary>
        public void Initialize()
        {
            ChromeDriverService service = ChromeDriverService.CreateDefaultService();
            // These two settings keep chromedriver from opening a console window and from printing
            // its start banner.
            service.HideCommandPromptWindow = true;
            service.SuppressInitialDiagnosticInformation = true;
            // A negative value is treated like 0 and leaves the port to the service.
            if (Port > 0)
            {
                service.Port = Port;
            }
            // Asks chromedriver to use the W3C WebDriver protocol.
            ChromeOptions options = new ChromeOptions { UseSpecCompliantProtocol = true };
            if (Headless)
            {
                options.AddArgument("--headless");
            }
            if (Environment.UserName == "root")
            {
                // Chromium does not start as root inside its sandbox
                options.AddArgument("--no-sandbox");
            }
            // Chromium's content setting for images (1 allows, 2 blocks), kept in the profile
            options.AddUserProfilePreference("profile.managed_default_content_settings.images", LoadImages ? 1 : 2);
            if (!string.IsNullOrEmpty(UserAgent))
            {
                options.AddArgument("--user-agent=" + UserAgent);
            }
            // With a profile folder, cookies persist between runs that use the same folder;
            // without one, chromedriver starts Chromium on a fresh temporary profile.
            if (!string.IsNullOrEmpty(CookiePath))
            {
                options.AddArgument("--user-data-dir=" + CookiePath);
            }
            if (Proxy != null)
            {
                // For example, Host h and Port 8080 give h:8080.
                string address = Proxy.Host + ":" + Proxy.Port;
                options.Proxy = new Proxy { HttpProxy = address, SslProxy = address };
            }
            // Starts chromedriver and Chromium; if this throws, the steps below do not run and no
            // run is registered.
            driver = new ChromeDriver(service, options);
            // From here on, each FindElement and FindElements call polls for up to WaitTime
            // seconds; with the default of 0, a missing element fails at once.
            driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(WaitTime);
            // The chain is bound to this driver, so each new driver gets a new chain.
            actions = new BrowserActions(driver);
            browserId = Guid.NewGuid();
            // The run is registered as running, with its start time, so that the repository can
            // later quit its driver.
            ChromeScriptRepository.Instance.AddBrowser(browserId, new ChromeScriptProcess
            {
                Id = browserId.ToString(),
                Driver = driver,
                IsRunning = true,
                Started = DateTime.Now
            });
        }

        #region Navigation

        public void NavigateTo(string url)
        {
            // Selenium's GoToUrl returns once the browser reports that the page has loaded.
            driver.Navigate().GoToUrl(url);
        }

        public string GetCurrentUrl()
        {
            // This is the address the browser is on now, after any redirects.
            return driver.Url;
        }

        public void NavigateBack()
        {
            driver.Navigate().Back();
        }

        public void NavigateForward()
        {
            driver.Navigate().Forward();
        }

        public void PageRefresh()
        {
            driver.Navigate().Refresh();
        }

        #endregion

        #region Location

        public bool DoesElementExist(PageSearchCriteria criteria)
        {
            // FindElements turns a missing element into false instead of an exception, but only
            // after the implicit wait has run out.
            return driver.FindElements(GetBy(criteria)).Count > 0;
        }

        public PageElement GetPageElement(PageSearchCriteria criteria)
        {
            // FindElement throws NoSuchElementException when nothing matches within the wait; the
            // criteria stay on the returned element.
            return new PageElement(driver.FindElement(GetBy(criteria)), driver) { Criteria = criteria };
        }

        public PageSelectElement GetPageSelectElement(PageSearchCriteria criteria)
        {
            return new PageSelectElement(driver.FindElement(GetBy(criteria)), driver) { Criteria = criteria };
        }

        public PageTableElement GetTableElement(PageSearchCriteria criteria)
        {
            return new PageTableElement(driver.FindElement(GetBy(criteria)), driver) { Criteria = criteria };
        }

        public PageElementCollection GetPageElementCollection(PageSearchCriteria criteria)
        {
            // The collection is empty when nothing matches, and its elements do not carry the
            // criteria the way single results do.
            PageElementCollection collection = new PageElementCollection();
            foreach (IWebElement element in driver.FindElements(GetBy(criteria)))
            {
                collection.Add(new PageElement(element, driver));
            }
            return collection;
        }

        /// <summary>
        /// The Selenium locator for a search on the whole page.
        /// </summary>
        private static By GetBy(PageSearchCriteria criteria)
        {
            // The Text case puts the string, passed through PageElement.ToXPathLiteral, into a
            // contains() test on text(). Under XPath 1.0, contains() reads only an element's first
            // direct text node.
            switch (criteria.SearchType)
            {
                case SearchTypeEnum.Name:
                    return By.Name(criteria.SearchString);
                case SearchTypeEnum.Tag:
                    return By.TagName(criteria.SearchString);
                case SearchTypeEnum.Css:
                    return By.CssSelector(criteria.SearchString);
                case SearchTypeEnum.XPath:
                    return By.XPath(criteria.SearchString);
                case SearchTypeEnum.Class:
                    return By.ClassName(criteria.SearchString);
                case SearchTypeEnum.Text:
                    return By.XPath($"//*[contains(text(), {PageElement.ToXPathLiteral(criteria.SearchString)})]");
                // Any other search type, Id included, searches by the element id.
                default:
                    return By.Id(criteria.SearchString);
            }
        }

        #endregion

        #region Screenshots

        /// <summary>
        /// Writes the driver's PNG bytes straight to the file, with no System.Drawing decoding.
        /// </summary>
        public void TakeScreenShot(string filePath)
        {
            ((ITakesScreenshot)driver).GetScreenshot().SaveAsFile(filePath, ScreenshotImageFormat.Png);
        }

        public void TakeScreenShot(string filePath, ImageFormat format)
        {
            // Decodes the driver's PNG and re-encodes it in the chosen format; the using block
            // disposes the decoded image.
            using (Image image = TakeScreenShot())
            {
                image.Save(filePath, format);
            }
        }

        public Image TakeScreenShot()
        {
            // The MemoryStream is left open because a Bitmap built from a stream needs that stream
            // for as long as it lives; the caller owns the returned image.
            return new Bitmap(new MemoryStream(((ITakesScreenshot)driver).GetScreenshot().AsByteArray));
        }

        #endregion

        #region Actions - Using action chain

        /// <summary>
        /// Queues a click at the pointer's current position; nothing happens on the page until
        /// PerformActions runs.
        /// </summary>
        public void Click()
        {
            actions.Click();
        }

        public void ClickAndHold()
        {
            actions.ClickAndHold();
        }

        public void DoubleClick()
        {
            actions.DoubleClick();
        }

        public void KeyUp(string key)
        {
            actions.KeyUp(key);
        }

        public void KeyDown(string key)
        {
            actions.KeyDown(key);
        }

        public void MoveToElement(PageElement pageElement)
        {
            // Passes the wrapped Selenium element; the move is only queued.
            actions.MoveToElement(pageElement.Element);
        }

        public void MoveToElement(PageElement pageElement, int offsetX, int offsetY)
        {
            actions.MoveToElement(pageElement.Element, offsetX, offsetY);
        }

        public void MoveByOffset(int offsetX, int offsetY)
        {
            actions.MoveByOffset(offsetX, offsetY);
        }

        public void ContextClick()
        {
            actions.ContextClick();
        }

        public void DragAndDrop(PageElement source, PageElement target)
        {
            actions.DragAndDrop(source.Element, target.Element);
        }

        public void DragAndDropToOffset(PageElement source, int offsetX, int offsetY)
        {
            actions.DragAndDropToOffset(source.Element, offsetX, offsetY);
        }

        public void PerformActions()
        {
            // Runs the queued steps in order, then starts an empty chain.
            actions.Perform();
        }

        #endregion

        #region Alerts

        public void AlertHandleConfirm()
        {
            // Selenium throws NoAlertPresentException when no alert is open; the same holds for
            // the next two methods.
            driver.SwitchTo().Alert().Accept();
        }

        public void AlertHandleCancel()
        {
            driver.SwitchTo().Alert().Dismiss();
        }

        public void AlertHandlePrompt(string keys)
        {
            // Types into the prompt without closing it; AlertHandleConfirm still has to submit it.
            driver.SwitchTo().Alert().SendKeys(keys);
        }

        /// <summary>
        /// Chromium asks for HTTP credentials outside the page, where the driver cannot answer, so
        /// the current address is opened again with the credentials in it.
        /// </summary>
        public void AlertHandleAuthentication(string username, string password)
        {
            // Both parts are escaped before being put into the address, so for example a user "a
            // b" becomes a%20b.
            UriBuilder address = new UriBuilder(driver.Url)
            {
                UserName = Uri.EscapeDataString(username),
                Password = Uri.EscapeDataString(password)
            };
            // This reloads the current address, so anything typed on the page is lost.
            driver.Navigate().GoToUrl(address.Uri);
        }

        #endregion

        #region Frames

        public void SwitchToFrame(string name)
        {
            driver.SwitchTo().Frame(name);
        }

        public void SwitchToFrame(PageSearchCriteria criteria)
        {
            // The frame is searched for in the current frame context, not always from the
            // top-level document.
            driver.SwitchTo().Frame(driver.FindElement(GetBy(criteria)));
        }

        public void SwitchToFrame(int index)
        {
            driver.SwitchTo().Frame(index);
        }

        public void SwitchToMainFrame()
        {
            // Returns to the top-level document, however deeply nested the frame switched into.
            driver.SwitchTo().DefaultContent();
        }

        #endregion

        /// <summary>
        /// Closes the browser through ChromeScriptRepository, which keeps the ended run until its
        /// sweep.
        /// </summary>
        public void Dispose()
        {
            // After the first call, driver is null, so a second Dispose does nothing.
            if (driver != null)
            {
                // Quitting the driver is left to the repository, which marks the run ended.
                ChromeScriptRepository.Instance.CloseBrowser(browserId);
                driver = null;
                actions = null;
            }
        }
    }
}
