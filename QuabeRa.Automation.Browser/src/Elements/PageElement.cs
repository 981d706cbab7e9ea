using OpenQA.Selenium;
using OpenQA.Selenium.Interactions;
using System;
using QuabeRa.Automation.Browser.Actions;
using QuabeRa.Automation.Browser.Enums;
using System.Linq;
using System.Collections.ObjectModel;

namespace QuabeRa.Automation.Browser.Elements
{
    /// <summary>
    /// General class to represent the page element.
    /// </summary>
    public class PageElement : IDisposable
    {
        /// <summary>
        /// Base constructor for an element.
        /// </summary>
        public PageElement()
        { }

        /// <summary>
        /// Constructor called with the web element and the web driver.
        /// </summary>
        /// <param name="webElement"></param>
        /// <param name="webDriver"></param>
        public PageElement(IWebElement webElement, IWebDriver webDriver)
        {
            // The parameterless constructor leaves element, driver and actions null, so the
            // members below need this constructor to have run first.
            this.element = webElement;
            this.driver = webDriver;
            // Each PageElement gets its own BrowserActions, built on the same driver, so action
            // steps are not shared between wrappers of different elements.
            actions = new BrowserActions(driver);
        }
        
        /// <summary>
        /// The selenium element.
        /// </summary>
        protected IWebElement element;

        /// <summary>
        /// The globally dselenium webdriver object.
        /// </summary>
        protected IWebDriver driver;

        /// <summary>
        /// The selenium web driver
        /// </summary>
        public IWebDriver Webdriver
        {
            get
            {
                return driver;
            }
        }

        /// <summary>
        /// The selenium web element
        /// </summary>
        public IWebElement Element
        {
            get
            {
                return element;
            }
        }

        /// <summary>
        /// The search criteria for this element for use in later searches from this element as a root.
        /// </summary>
        public PageSearchCriteria Criteria
        {
            get;
            set;
        }

        #region Element Information

        /// <summary>
        /// Returns the text from an element.
        /// </summary>
        /// <returns></returns>
        public string GetText()
        {
            // first try to get element text
            string text = element.Text;
            // if not available get "value" attribute
            if (string.IsNullOrEmpty(text) && HasAttribute("value"))
            {
                // Input-like elements keep typed content in "value" rather than in visible text,
                // so this fallback covers them.
                text = AttributeValue("value");
            }
            // get the text if available from element or value attribute
            if (!string.IsNullOrEmpty(text))
            {
                // The result is never null: an element with neither text nor a value attribute
                // yields an empty string.
                return text;
            }
            // set as blank string
            return "";
        }

        /// <summary>
        /// Returns true if the element text value equals the value passed in.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool HasText(string value)
        {
            // try to get the element text
            return element.Text == value;
        }

        /// <summary>
        /// Returns the tag name for an element, in case of input returns the type instead.
        /// </summary>
        /// <returns></returns>
        public string GetTag()
        {
            // input element, return the type for disambiguity
            if (element.TagName.ToLower() == "input")
            {
                // For an input the type is returned instead, e.g. "checkbox" or "text". The
                // ToLower above makes the "input" match case-insensitive.
                return element.GetAttribute("type");
            }
            // return the tag name otherwise
            return element.TagName;
        }

        /// <summary>
        /// True is the element has the given attribute.
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        public bool HasAttribute(string attributeName)
        {
            // An attribute present with an empty value counts as absent here, the same as a
            // missing one.
            return !string.IsNullOrEmpty(element.GetAttribute(attributeName));
        }

        /// <summary>
        /// Returns the value for an element attribute.
        /// </summary>
        /// <param name="attributeName"></param>
        /// <returns></returns>
        public string AttributeValue(string attributeName)
        {
            return element.GetAttribute(attributeName);
        }
        
        /// <summary>
        /// True if the element has a given css property.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public bool HasCssProperty(string propertyName)
        {
            // As with HasAttribute, an empty computed value is treated as "no property".
            return !string.IsNullOrEmpty(element.GetCssValue(propertyName));
        }

        /// <summary>
        /// Returns a css property value.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public string CssPropertyValue(string propertyName)
        {
            return element.GetCssValue(propertyName);
        }

        /// <summary>
        /// True if an element is selected.
        /// </summary>
        /// <returns></returns>
        public bool IsSelected()
        {
            return element.Selected;
        }

        /// <summary>
        /// True if an element is enabled.
        /// </summary>
        /// <returns></returns>
        public bool IsEnabled()
        {
            return element.Enabled;
        }
        #endregion

        #region Actions - Using action chain
        /// <summary>
        /// Clicks a given element.
        /// </summary>
        public void Click()
        {
            // performs a click on the current element
            actions.Click(element);
        }

        /// <summary>
        /// Clicks and holds element.
        /// </summary>
        public void ClickAndHold()
        {
            // clicks and hold the element
            actions.ClickAndHold(element);
        }

        /// <summary>
        /// Release the element after click and hold.
        /// </summary>
        public void ReleaseButton()
        {
            // release the held element
            actions.Release(element);
        }

        /// <summary>
        /// Double clicks the element.
        /// </summary>
        public void DoubleClick()
        {
            // double clicks the element
            actions.DoubleClick(element);
        }

        /// <summary>
        /// Moves to an element.
        /// </summary>
        public void MoveToElement()
        {
            // moves the mouse to the current element
            actions.MoveToElement(element);
        }

        /// <summary>
        /// Moves to an element with optional offset.
        /// </summary>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        public void MoveToElement(int offsetX, int offsetY)
        {
            // moves to the current element
            actions.MoveToElement(element, offsetX, offsetY);
        }

        /// <summary>
        /// Performs a right click on the element.
        /// </summary>
        public void RightClick()
        {
            // right click on the current element
            actions.ContextClick(element);
        }

        /// <summary>
        /// Performs a drag and drop.
        /// </summary>
        /// <param name="offsetX"></param>
        /// <param name="offsetY"></param>
        public void DragDrop(int offsetX, int offsetY)
        {
            // drags to the current element
            actions.DragAndDropToOffset(element, offsetX, offsetY);
        }

        /// <summary>
        /// Releases a key up.
        /// </summary>
        /// <param name="key"></param>
        public void KeyUp(string key)
        {
            // key up on the element
            actions.KeyUp(element, key);
        }

        /// <summary>
        /// Send key down on the element.
        /// </summary>
        /// <param name="key"></param>
        public void KeyDown(string key)
        {
            // key down on the current element
            actions.KeyDown(element, key);
        }

        /// <summary>
        /// Sends input and keys to element.
        /// </summary>
        /// <param name="text"></param>
        public void SendKeys(string text)
        {
            // sends a key input on the current element
            actions.SendKeys(element, text);
        }
        
        /// <summary>
        /// Performs all actions.
        /// </summary>
        public void PerformActions()
        {
            // Runs this element's own BrowserActions instance. Elements returned by the Get
            // methods below each have a separate one.
            actions.Perform();
        }
        #endregion

        #region Location

        /// <summary>
        /// Find an element with the given criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public PageElement GetElement(PageSearchCriteria criteria)
        {
            // The search runs from this element, not from the whole page. A not-found result
            // surfaces as a plain Exception (see GetWebElementBySearchType).
            return new PageElement(GetWebElementBySearchType(criteria.SearchType, criteria.SearchString), driver);
        }

        /// <summary>
        /// Returns a select element with the given critera.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public PageSelectElement GetSelectElement(PageSearchCriteria criteria)
        {
            // Same lookup as GetElement, wrapped as a select element.
            return new PageSelectElement(GetWebElementBySearchType(criteria.SearchType, criteria.SearchString), driver);
        }

        /// <summary>
        /// Returns table element with the given criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public PageTableElement GetTableElement(PageSearchCriteria criteria)
        {
            // Same lookup as GetElement, wrapped as a table element.
            return new PageTableElement(GetWebElementBySearchType(criteria.SearchType, criteria.SearchString), driver);
        }

        /// <summary>
        /// Returns all the elements in a list that match the page criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public PageElementCollection GetElementCollection(PageSearchCriteria criteria)
        {
            // find the elements
            ReadOnlyCollection<IWebElement> elements = GetSearchCriteriaElements(criteria);
            // return the elements
            PageElementCollection collection = new PageElementCollection();
            // iterate elements adding to collection
            foreach (IWebElement element in elements)
            {
                // Each wrapper shares this driver but gets its own BrowserActions.
                collection.Add(new PageElement(element, driver));
            }
            // return collection
            return collection;
        }
        #endregion

        #region Private

        /// <summary>
        /// Converts a list of web elements to a list of page elements.
        /// </summary>
        /// <param name="elements"></param>
        /// <returns></returns>
        private PageElementCollection GetPageElementList(ReadOnlyCollection<IWebElement> elements)
        {
            // Every entry gets the same driver as this element, and order follows the input
            // collection.
            PageElementCollection list = new PageElementCollection();
            // convert elements into page elements
            foreach (IWebElement element in elements)
            {
                list.Add(new PageElement(element, driver));
            }
            // return list
            return list;
        }

        /// <summary>
        /// Get all the elemnents bases on a search type.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        private ReadOnlyCollection<IWebElement> GetSearchCriteriaElements(PageSearchCriteria criteria)
        {
            // FindElements returns an empty collection when nothing matches, so no match gives an
            // empty result rather than an exception.
            switch (criteria.SearchType)
            {
                case SearchTypeEnum.Id:
                    return element.FindElements(By.Id(criteria.SearchString));
                // find multiple CSS Element
                case SearchTypeEnum.Css:
                    return element.FindElements(By.CssSelector(criteria.SearchString));
                // find multiple NAME
                case SearchTypeEnum.Name:
                    return element.FindElements(By.Name(criteria.SearchString));
                // find multiple TAG
                case SearchTypeEnum.Tag:
                    return element.FindElements(By.TagName(criteria.SearchString));
                // find multiple XPATH
                case SearchTypeEnum.XPath:
                    return element.FindElements(By.XPath(criteria.SearchString));
                case SearchTypeEnum.Class:
                    return element.FindElements(By.ClassName(criteria.SearchString));
                case SearchTypeEnum.Text:
                    // contains() makes this a substring match. In XPath 1.0, text() used as a
                    // string takes only the first text node, so text after a child element is not
                    // searched.
                    return element.FindElements(By.XPath($".//*[contains(text(), {ToXPathLiteral(criteria.SearchString)})]"));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns a web element by the search type.
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="searchString"></param>
        /// <returns></returns>
        private IWebElement GetWebElementBySearchType(SearchTypeEnum searchType, string searchString)
        {
            // Only NoSuchElementException is caught. Other Selenium exceptions, such as an invalid
            // selector, pass through unchanged.
            try
            {
                switch (searchType)
                {
                    // find by CSS Element
                    case SearchTypeEnum.Css:
                        return element.FindElement(By.CssSelector(searchString));
                    case SearchTypeEnum.Id:
                        return element.FindElement(By.Id(searchString));
                    // find by NAME
                    case SearchTypeEnum.Name:
                        return element.FindElement(By.Name(searchString));
                    // find by TAG
                    case SearchTypeEnum.Tag:
                        return element.FindElement(By.TagName(searchString));
                    // find by XPATH
                    case SearchTypeEnum.XPath:
                        return element.FindElement(By.XPath(searchString));
                    case SearchTypeEnum.Class:
                        return element.FindElement(By.ClassName(searchString));
                    case SearchTypeEnum.Text: 
                        // find element by text criteria
                        return element.FindElement(By.XPath($".//*[contains(text(), {ToXPathLiteral(searchString)})]"));
                    default:
                        return null;
                }
            }
            catch (NoSuchElementException ex)
            {
                // Callers receive a plain System.Exception carrying only the message, so a catch
                // for NoSuchElementException will not see it.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Quotes a value as an XPath string literal, handling embedded quotes.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static string ToXPathLiteral(string value)
        {
            // Example: abc becomes 'abc'. A null value becomes '', which contains() matches for
            // any text.
            if (value == null || !value.Contains("'"))
            {
                return "'" + value + "'";
            }
            // The value has a single quote but no double quote, so double quotes are used: it's
            // becomes "it's".
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            // The value has both quote kinds, so it is split at each single quote. For example,
            // a'b"c becomes concat('a', "'", 'b"c').
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        #endregion

        /// <summary>
        /// The release is issued before disposal so a ClickAndHold still in progress ends with the
        /// button up.
        /// </summary>
        public void Dispose()
        {
            actions.Release(element);
            actions.Dispose();
            // Clearing the field makes any later action call on this element throw
            // NullReferenceException instead of using a disposed object.
            actions = null;
        }

        private BrowserActions actions;
    }
}
