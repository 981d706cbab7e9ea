using System;
using System.Reflection;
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
            repository.AddBrowser(Guid.NewGuid(), new ChromeScriptProcess { Id = "old", Driver = old, IsRunning = true, Started = DateTime.Now.AddMinutes(-31) });
            repository.AddBrowser(Guid.NewGuid(), new ChromeScriptProcess { Id = "ended", Driver = ended, IsRunning = true, Started = DateTime.Now.AddMinutes(-31), Ended = DateTime.Now });

            typeof(ChromeScriptRepository).GetMethod("Cleanup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(repository, null);
            Assert.Null(old.SessionId);
            Assert.NotNull(ended.SessionId);

            repository.Dispose();
            Assert.Null(ended.SessionId);
        }
    }
}
