/*
 * Tests the sweeps that end old browser and script runs. Each sweep is a private method, called
 * through reflection, and the tests then read the private `browsers` dictionary or `scripts` list
 * to check the result. The first test uses two real headless browsers and treats a null SessionId
 * as proof that a driver was quit. The second test uses a stub driver whose Quit adds a browser
 * from another thread, so that sweep overlaps with an AddBrowser call.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading;
using OpenQA.Selenium;
using OpenQA.Selenium.Remote;
using QuabeRa.Automation.Browser;
using QuabeRa.Automation.Browser.Elements;
using QuabeRa.Automation.Browser.Enums;
using Xunit;

namespace Enterprise.Tests.AutomationBrowser
{
    [Collection("Browser")]
    public class ChromeScriptRepositoryTests
    {
        /// <summary>
        /// Starts a headless browser and gets its RemoteWebDriver through the element found for the
        /// html tag; the cast assumes that element's Webdriver is a RemoteWebDriver.
        /// </summary>
        private static RemoteWebDriver Start()
        {
            BrireraHeadlessDesignerBrowser browser = new BrireraHeadlessDesignerBrowser();
            browser.Initialize();
            return (RemoteWebDriver)browser.GetPageElement(new PageSearchCriteria { SearchType = SearchTypeEnum.Tag, SearchString = "html" }).Webdriver;
        }

        [Fact]
        public void SweepQuitsRunsTooOldAndDisposeQuitsTheRest()
        {
            RemoteWebDriver old = Start();
            RemoteWebDriver ended = Start();
            ChromeScriptRepository repository = new ChromeScriptRepository();
            // Started 31 minutes back with no end time, which the test expects Cleanup to treat as
            // too old and quit.
            repository.AddBrowser(Guid.NewGuid(), new ChromeScriptProcess { Id = "old", Driver = old, IsRunning = true, Started = DateTime.Now.AddMinutes(-31) });
            // Same start time, but this run has an end time, so the test expects Cleanup to leave
            // its driver open.
            repository.AddBrowser(Guid.NewGuid(), new ChromeScriptProcess { Id = "ended", Driver = ended, IsRunning = true, Started = DateTime.Now.AddMinutes(-31), Ended = DateTime.Now });

            // Cleanup is non-public and takes no arguments; if it were renamed, GetMethod would
            // return null and Invoke would throw.
            typeof(ChromeScriptRepository).GetMethod("Cleanup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(repository, null);
            Assert.Null(old.SessionId);
            Assert.NotNull(ended.SessionId);

            // The test expects Dispose to quit the driver that Cleanup left running.
            repository.Dispose();
            Assert.Null(ended.SessionId);
        }

        [Fact]
        public void SweepRemovesItsRunsWhileAnotherThreadAddsOne()
        {
            ChromeScriptRepository repository = new ChromeScriptRepository();
            Guid closed = Guid.NewGuid();
            // Quit on this stub starts a thread that calls AddBrowser on the same repository, so
            // the sweep has to let an add through while it is removing runs.
            repository.AddBrowser(closed, new ChromeScriptProcess { Id = "closed", Driver = new AddingDriver { Repository = repository } });

            // CleanupTimer_Elapsed has a sender and event-args signature; both are passed as null
            // here.
            typeof(ChromeScriptRepository).GetMethod("CleanupTimer_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(repository, new object[] { null, null });
            IDictionary browsers = (IDictionary)typeof(ChromeScriptRepository).GetField("browsers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(repository);
            // The adding thread may outlive Quit's one-second Join, so the test locks the
            // dictionary object before reading it.
            lock (browsers)
            {
                Assert.False(browsers.Contains(closed));
            }
            repository.Dispose();
        }

        [Fact]
        public void PhantomSweepDropsAScriptWhoseProcessHasExited()
        {
            PhantomScriptRepository repository = new PhantomScriptRepository();
            // The run ended two minutes ago and ProcessId -1 names no live process; the test
            // expects the sweep to drop it and leave `scripts` empty.
            repository.AddService(new PhantomScriptProcess { Id = "done", ProcessId = -1, Started = DateTime.Now.AddMinutes(-3), Ended = DateTime.Now.AddMinutes(-2) });

            typeof(PhantomScriptRepository).GetMethod("Cleanup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(repository, null);
            Assert.Empty((IList)typeof(PhantomScriptRepository).GetField("scripts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(repository));
            repository.Dispose();
        }

        /// <summary>A driver whose Quit has another thread add a browser, waiting up to a second for it</summary>
        private class AddingDriver : IWebDriver
        {
            /// <summary>
            /// Set by the test before Quit is called; Quit uses it to add a browser.
            /// </summary>
            public ChromeScriptRepository Repository;

            public void Quit()
            {
                // Adds a default ChromeScriptProcess under a new key.
                Thread adding = new Thread(() => Repository.AddBrowser(Guid.NewGuid(), new ChromeScriptProcess()));
                adding.Start();
                // Waits at most one second, so Quit returns even if the add is still blocked.
                adding.Join(1000);
            }

            /// <summary>
            /// The remaining IWebDriver members are stubs that return null or do nothing, since the
            /// sweep only calls Quit.
            /// </summary>
            public string Url { get; set; }
            public string Title => null;
            public string PageSource => null;
            public string CurrentWindowHandle => null;
            public ReadOnlyCollection<string> WindowHandles => null;
            public void Close() { }
            public IOptions Manage() => null;
            public INavigation Navigate() => null;
            public ITargetLocator SwitchTo() => null;
            public IWebElement FindElement(By by) => null;
            public ReadOnlyCollection<IWebElement> FindElements(By by) => null;
            public void Dispose() { }
        }
    }
}
