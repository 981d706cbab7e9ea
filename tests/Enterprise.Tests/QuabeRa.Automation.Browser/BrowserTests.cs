/*
 * Tests that drive the shared headless browser from BrowserFixture against its loopback pages.
 * Helpers build search criteria and read the log paragraph, into which the page's handlers append
 * one word per event. Most checks therefore compare that log after actions such as Click or
 * KeyDown have been run by PerformActions, either on the browser or on a PageElement. Tests that
 * read the page navigate to it first, because the browser and its current page are shared across
 * the collection.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using OpenQA.Selenium;
using OpenQA.Selenium.Interactions.Internal;
using QuabeRa.Automation.Browser;
using QuabeRa.Automation.Browser.Actions;
using QuabeRa.Automation.Browser.Elements;
using QuabeRa.Automation.Browser.Enums;
using QuabeRa.Automation.Browser.Interfaces;
using Xunit;

namespace Enterprise.Tests.AutomationBrowser
{
    [Collection("Browser")]
    public class BrowserTests
    {
        private readonly BrowserFixture fixture;
        private readonly IBrowser browser;

        public BrowserTests(BrowserFixture fixture)
        {
            this.fixture = fixture;
            browser = fixture.Browser;
        }

        private static PageSearchCriteria By(SearchTypeEnum type, string text)
        {
            return new PageSearchCriteria { SearchType = type, SearchString = text };
        }

        /// <summary>
        /// Text of the log paragraph, where the page's log function appends each word followed by a
        /// space; callers trim the trailing one.
        /// </summary>
        private string Log()
        {
            return browser.GetPageElement(By(SearchTypeEnum.Id, "log")).GetText();
        }

        [Fact]
        public void StartsWithItsSettingsAndNavigates()
        {
            Assert.True(browser.IsInitialized);
            // Connecting succeeds only if something listens on the browser's Port, which shows the
            // setting reached the driver; TcpClient throws otherwise.
            using (TcpClient driverPort = new TcpClient("127.0.0.1", browser.Port))
            {
            }
            // The profile folder holds a Default subfolder once the browser has started with
            // CookiePath.
            Assert.True(Directory.Exists(Path.Combine(browser.CookiePath, "Default")));

            int images = fixture.ImageRequests;
            browser.NavigateTo(fixture.Url(""));
            // The late element appears 500 ms after load, so this passes only if the lookup waits
            // for it.
            Assert.True(browser.DoesElementExist(By(SearchTypeEnum.Id, "late")));
            // An unchanged image count shows LoadImages set to false kept the request from
            // reaching the server.
            Assert.Equal(images, fixture.ImageRequests);
            browser.NavigateTo(fixture.Url("two"));
            Assert.Equal("EnterpriseTest/1.0", browser.GetPageElement(By(SearchTypeEnum.Id, "agent")).GetText());
            string visits = browser.GetPageElement(By(SearchTypeEnum.Id, "visits")).GetText();
            browser.PageRefresh();
            // PageRefresh requests /two again, so the visit counter rises by one.
            Assert.Equal(int.Parse(visits) + 1, int.Parse(browser.GetPageElement(By(SearchTypeEnum.Id, "visits")).GetText()));
            browser.NavigateBack();
            Assert.Equal(fixture.Url(""), browser.GetCurrentUrl());
            browser.NavigateForward();
            Assert.Equal(fixture.Url("two"), browser.GetCurrentUrl());

            // This host exists only behind the proxy, which answers with the request line the
            // browser sent it.
            browser.NavigateTo("http://proxied.test/page");
            Assert.Equal("GET http://proxied.test/page HTTP/1.1", browser.GetPageElement(By(SearchTypeEnum.Id, "proxied")).GetText());
        }

        [Fact]
        public void KeepsImagesOffInAWindowWithAProfileFolder()
        {
            int images = fixture.ImageRequests;
            // A separate windowed BrireraBrowser with its own profile folder, disposed by using;
            // it loads from the same server, so ImageRequests still counts its image requests.
            using (BrireraBrowser windowed = new BrireraBrowser { LoadImages = false, CookiePath = Path.Combine(fixture.Folder.Path, "window") })
            {
                windowed.Initialize();
                windowed.NavigateTo(fixture.Url(""));
            }
            Assert.Equal(images, fixture.ImageRequests);
        }

        [Fact]
        public void FindsElementsByEverySearchType()
        {
            browser.NavigateTo(fixture.Url(""));
            // A missing id gives false instead of throwing.
            Assert.False(browser.DoesElementExist(By(SearchTypeEnum.Id, "nothing")));
            Assert.Equal("preset", browser.GetPageElement(By(SearchTypeEnum.Name, "name")).GetText());
            Assert.Equal("select", browser.GetPageSelectElement(By(SearchTypeEnum.Css, "#pick")).GetTag());
            Assert.Equal("cell", browser.GetTableElement(By(SearchTypeEnum.XPath, "//table")).GetText());
            // Class item matches the two spans and the outer paragraph; tag input matches the text
            // box, the disabled box and the checkbox.
            Assert.Equal(3, browser.GetPageElementCollection(By(SearchTypeEnum.Class, "item")).Count);
            Assert.Equal(3, browser.GetPageElementCollection(By(SearchTypeEnum.Tag, "input")).Count);
            Assert.Equal("p", browser.GetPageElement(By(SearchTypeEnum.Text, "Outside")).GetTag());

            PageElement box = browser.GetPageElement(By(SearchTypeEnum.Id, "box"));
            Assert.Equal("div", box.GetTag());
            Assert.True(box.HasAttribute("title"));
            Assert.Equal("panel", box.AttributeValue("class"));
            // The stylesheet's rgb value is read back in its computed rgba form.
            Assert.Equal("rgba(255, 0, 0, 1)", box.CssPropertyValue("color"));
            Assert.Equal(new[] { "Inside one", "Inside two" }, box.GetElementCollection(By(SearchTypeEnum.Class, "item")).Select(e => e.GetText()));
            // XPath is evaluated relative to the box, so span[2] is its second span.
            Assert.Equal("Inside two", box.GetElement(By(SearchTypeEnum.XPath, "span[2]")).GetText());
            // Text search under the box matches part of an element's text: Inside hits both spans,
            // and Outside hits nothing because that paragraph is outside the box.
            Assert.Equal(2, box.GetElementCollection(By(SearchTypeEnum.Text, "Inside")).Count);
            Assert.Empty(box.GetElementCollection(By(SearchTypeEnum.Text, "Outside")));
            Assert.Single(box.GetElementCollection(By(SearchTypeEnum.Id, "first")));
            Assert.Equal("Inside two", box.GetElement(By(SearchTypeEnum.Text, "two")).GetText());
            Assert.True(browser.GetPageElement(By(SearchTypeEnum.Id, "tick")).IsSelected());
            Assert.False(browser.GetPageElement(By(SearchTypeEnum.Id, "off")).IsEnabled());
            Assert.Equal("checkbox", browser.GetPageElement(By(SearchTypeEnum.Id, "tick")).GetTag());
        }

        [Fact]
        public void PerformsMouseAndKeyActions()
        {
            browser.NavigateTo(fixture.Url(""));
            PageElement button = browser.GetPageElement(By(SearchTypeEnum.Id, "btn"));
            browser.MoveToElement(button);
            browser.Click();
            browser.PerformActions();
            // Moving to the button and then clicking fires over, down, up and click, in that
            // order.
            Assert.Equal("over down up click", Log().Trim());
            browser.DoubleClick();
            browser.ContextClick();
            browser.PerformActions();
            browser.ClickAndHold();
            browser.PerformActions();
            button.ReleaseButton();
            button.PerformActions();
            // DoubleClick adds down up click down up click double, ContextClick adds down context
            // up, ClickAndHold adds down, and the element's ReleaseButton adds up click.
            Assert.Equal("over down up click down up click down up click double down context up down up click", Log().Trim());

            browser.DragAndDrop(browser.GetPageElement(By(SearchTypeEnum.Id, "source")), browser.GetPageElement(By(SearchTypeEnum.Id, "target")));
            browser.PerformActions();
            // Releasing the button over the target fires its mouseup handler, which logs dropped.
            Assert.EndsWith("click dropped", Log().Trim());

            PageElement name = browser.GetPageElement(By(SearchTypeEnum.Id, "name"));
            // With Shift held, ab is typed as capitals, so the log gets Shift A B. After KeyUp the
            // c stays lowercase, and key releases are not logged.
            name.KeyDown(Keys.Shift);
            name.SendKeys("ab");
            name.KeyUp(Keys.Shift);
            name.PerformActions();
            name.SendKeys("c");
            name.PerformActions();
            Assert.EndsWith("dropped Shift A B c", Log().Trim());

            // ScrollAction is run on a NotingTouchScreen, so the call it makes can be read back: a
            // plain offset scroll of 0 and 50.
            NotingTouchScreen screen = new NotingTouchScreen();
            new ScrollAction(screen, 0, 50).Perform();
            Assert.Equal("scroll 0 50", screen.Noted);
        }

        /// <summary>A touch screen that notes the scrolls it is asked for</summary>
        private class NotingTouchScreen : ITouchScreen
        {
            /// <summary>
            /// Holds only the last call; a later call overwrites it.
            /// </summary>
            public string Noted;

            public void Scroll(int offsetX, int offsetY) { Noted = "scroll " + offsetX + " " + offsetY; }
            public void Scroll(ICoordinates where, int offsetX, int offsetY) { Noted = "scroll from a place"; }
            public void SingleTap(ICoordinates where) { }
            public void DoubleTap(ICoordinates where) { }
            public void LongPress(ICoordinates where) { }
            public void Down(int locationX, int locationY) { }
            public void Up(int locationX, int locationY) { }
            public void Move(int locationX, int locationY) { }
            public void Flick(int speedX, int speedY) { }
            public void Flick(ICoordinates where, int offsetX, int offsetY, int speed) { }
        }

        [Fact]
        public void TakesScreenshots()
        {
            browser.NavigateTo(fixture.Url(""));
            string png = Path.Combine(fixture.Folder.Path, "page.png");
            string jpeg = Path.Combine(fixture.Folder.Path, "page.jpg");
            browser.TakeScreenShot(png);
            browser.TakeScreenShot(jpeg, ImageFormat.Jpeg);
            // The leading bytes of each file are compared with fixed sequences: the overload
            // without a format writes the first, and the Jpeg overload writes the second.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, File.ReadAllBytes(png).Take(4));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(jpeg).Take(2));
            // The overload without a path returns the image in memory, disposed here by using.
            using (Image image = browser.TakeScreenShot())
            {
                Assert.True(image.Width > 0 && image.Height > 0);
            }
        }

        [Fact]
        public void HandlesAlertsAndAuthentication()
        {
            browser.NavigateTo(fixture.Url(""));
            PageElement ask = browser.GetPageElement(By(SearchTypeEnum.Id, "ask"));
            ask.Click();
            ask.PerformActions();
            // The first confirm is accepted and the second dismissed, which the page logs as true
            // and false. The prompt gets Zed and is then accepted, so its answer is logged.
            browser.AlertHandleConfirm();
            ask.Click();
            ask.PerformActions();
            browser.AlertHandleCancel();
            PageElement prompt = browser.GetPageElement(By(SearchTypeEnum.Id, "prompt"));
            prompt.Click();
            prompt.PerformActions();
            browser.AlertHandlePrompt("Zed");
            browser.AlertHandleConfirm();
            Assert.Equal("true false Zed", Log().Trim());

            browser.NavigateTo(fixture.Url("secret"));
            // The 401 challenge from /secret brings up a login request, which this answers; the
            // granted element shows the credentials were accepted.
            browser.AlertHandleAuthentication("tester", "secret");
            Assert.True(browser.DoesElementExist(By(SearchTypeEnum.Id, "granted")));
        }

        [Fact]
        public void SwitchesFrames()
        {
            browser.NavigateTo(fixture.Url(""));
            // Frames are reached by index, then by name, then by criteria. Each switch back to the
            // main frame comes before the next switch and before the box is looked up in the main
            // document.
            browser.SwitchToFrame(0);
            Assert.Equal("In frame", browser.GetPageElement(By(SearchTypeEnum.Id, "in")).GetText());
            browser.SwitchToMainFrame();
            browser.SwitchToFrame("inner");
            Assert.Equal("In frame", browser.GetPageElement(By(SearchTypeEnum.Id, "in")).GetText());
            browser.SwitchToMainFrame();
            browser.SwitchToFrame(By(SearchTypeEnum.Id, "inner"));
            Assert.Equal("In frame", browser.GetPageElement(By(SearchTypeEnum.Id, "in")).GetText());
            browser.SwitchToMainFrame();
            // The box's text joins the spans' text with no space between them, since the markup
            // has none.
            Assert.Equal("Box text Inside oneInside two", browser.GetPageElement(By(SearchTypeEnum.Id, "box")).GetText());
        }
    }
}
