using OpenQA.Selenium;
using System.Drawing.Imaging;
using System.Drawing;
using QuabeRa.Automation.Browser.Elements;
using QuabeRa.Automation.Browser.BusinessObjects;
using QuabeRa.Core.Interfaces;

namespace QuabeRa.Automation.Browser.Interfaces
{
    /// <summary>
    /// [Interface] Browser class
    /// </summary>
    public interface IBrowser : IAutomationBrowser
    {
        /// <summary>
        /// Returns whether the WebDriver is started
        /// </summary>
        /// <returns>Whether the WebDriver is started</returns>
        bool IsInitialized { get; }

        /// <summary>
        /// Initialize the WebDriver
        /// </summary>
        void Initialize();

        /// <summary>
        /// Navigate to the Url
        /// </summary>
        /// <param name="url">web url</param>
        void NavigateTo(string url);

        /// <summary>
        /// Wether to load the images or not
        /// </summary>
        bool LoadImages { get; set; }

        /// <summary>
        /// For emulating mobile browser
        /// </summary>
        string UserAgent { get; set; }

        /// <summary>
        /// Cookie file path
        /// </summary>
        string CookiePath { get; set; }

        /// <summary>
        /// Timeout
        /// </summary>
        double WaitTime { get; set; }

        /// <summary>
        /// Proxy object
        /// </summary>
        ProxyObject Proxy { get; set; }

        /// <summary>
        /// Port number
        /// </summary>
        int Port { get; set; }

        /// <summary>
        /// Returns current Url
        /// </summary>
        /// <returns>Returns current Url</returns>
        string GetCurrentUrl();

        /// <summary>
        /// Navigate back
        /// </summary>
        void NavigateBack();

        /// <summary>
        /// Navigate forward
        /// </summary>
        void NavigateForward();

        /// <summary>
        /// Refresh the page
        /// </summary>
        void PageRefresh();
        
        /// <summary>
        /// Find whether the page element exists or not
        /// </summary>
        /// <param name="criteria">Element locator search criteria</param>
        /// <returns>Whether the page element exists or not</returns>
        bool DoesElementExist(PageSearchCriteria criteria);

        /// <summary>
        /// Returns a page element
        /// </summary>
        /// <param name="criteria">Element locator search criteria</param>
        /// <returns>Page element</returns>
        PageElement GetPageElement(PageSearchCriteria criteria);

        /// <summary>
        /// Returns a page select element
        /// </summary>
        /// <param name="criteria">Element locator search criteria</param>
        /// <returns>Page select element</returns>
        PageSelectElement GetPageSelectElement(PageSearchCriteria criteria);

        /// <summary>
        /// Returns a page table element
        /// </summary>
        /// <param name="criteria">Element locator search criteria</param>
        /// <returns>Page table element</returns>
        PageTableElement GetTableElement(PageSearchCriteria criteria);

        /// <summary>
        /// Returns a collection of page elements
        /// </summary>
        /// <param name="criteria">Element locator search criteria</param>
        /// <returns>Collection of page elements</returns>
        PageElementCollection GetPageElementCollection(PageSearchCriteria criteria);
        
        /// <summary>
        /// Takes an screenshot of the current page and saves it to a file
        /// </summary>
        /// <param name="filePath">Path to store the picture file</param>
        void TakeScreenShot(string filePath);

        /// <summary>
        /// Takes an screenshot of the current page and saves it to a file
        /// </summary>
        /// <param name="filePath">Path to store the picture file</param>
        /// <param name="format">Image format</param>
        void TakeScreenShot(string filePath, ImageFormat format);

        /// <summary>
        /// Takes an screenshot of the current page and returns it as an image
        /// </summary>
        /// <returns>Image</returns>
        Image TakeScreenShot();

        /// <summary>
        /// Clicks inside the element
        /// </summary>
        void Click();

        /// <summary>
        /// Presses the mouse button on the element
        /// </summary>
        void ClickAndHold();

        /// <summary>
        /// Double-clicks inside the element
        /// </summary>
        void DoubleClick();

        /// <summary>
        /// Releases the key
        /// </summary>
        /// <param name="key">key</param>
        void KeyUp(string key);

        /// <summary>
        /// Presses the key
        /// </summary>
        /// <param name="key">key</param>
        void KeyDown(string key);

        /// <summary>
        /// Moves the mouse to the middle of the element
        /// </summary>
        /// <param name="pageElement">Target page element</param>
        void MoveToElement(PageElement pageElement);

        /// <summary>
        /// Moves the mouse to the given offset of the element
        /// </summary>
        /// <param name="pageElement">Target page element</param>
        /// <param name="offsetX">Horizontal offset</param>
        /// <param name="offsetY">Vertical offset</param>
        void MoveToElement(PageElement pageElement, int offsetX, int offsetY);

        /// <summary>
        /// Moves the mouse by an offset
        /// </summary>
        /// <param name="offsetX">Horizontal offset to move the mouse cursor to.</param>
        /// <param name="offsetY">Vertical offset to move the mouse cursor to.</param>
        void MoveByOffset(int offsetX, int offsetY);

        /// <summary>
        /// Performs a context-click at the last known mouse position
        /// </summary>
        void ContextClick();

        /// <summary>
        /// Releases the mouse and puts the held down element over the target
        /// </summary>
        /// <param name="source">Source page element</param>
        /// <param name="target">Target page element</param>
        void DragAndDrop(PageElement source, PageElement target);

        /// <summary>
        /// Drags the element to the given Offset
        /// </summary>
        /// <param name="source">Source page element</param>
        /// <param name="offsetX">Horizontal offset to move to</param>
        /// <param name="offsetY">Vertical offset to move to</param>
        void DragAndDropToOffset(PageElement source, int offsetX, int offsetY);

        /// <summary>
        /// A convenience method that performs the actions that have been accumulated in the Actions Chain
        /// </summary>
        void PerformActions();

        /// <summary>
        /// Accepts the alert
        /// </summary>
        void AlertHandleConfirm();

        /// <summary>
        /// Dismisses the alert
        /// </summary>
        void AlertHandleCancel();

        /// <summary>
        /// Sends keys to the alert prompt
        /// </summary>
        /// <param name="keys">Key sequence to send</param>
        void AlertHandlePrompt(string keys);

        /// <summary>
        /// Authenticate alert
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        void AlertHandleAuthentication(string username, string password);

        /// <summary>
        /// Switch between frames according to FrameNameOrId 
        /// </summary>
        /// <param name="name">name or id</param>
        void SwitchToFrame(string name);

        /// <summary>
        /// Switch between frames according to PageSearchCriteria 
        /// </summary>
        /// <param name="criteria">PageSearchCriteria object</param>
        void SwitchToFrame(PageSearchCriteria criteria);

        /// <summary>
        /// Switch between frames according to index 
        /// </summary>
        /// <param name="index">index</param>
        void SwitchToFrame(int index);

        /// <summary>
        /// Switch to the main frame 
        /// </summary>
        void SwitchToMainFrame();

        /// <summary>
        /// Dispose the object and release resources
        /// </summary>
        void Dispose();
    }
}
