using System;
using OpenQA.Selenium;

namespace QuabeRa.Automation.Browser
{
    /// <summary>
    /// One run of a Chromium browser: its driver and when it started and ended.
    /// </summary>
    public class ChromeScriptProcess : IDisposable
    {
        /// <summary>
        /// Id of the run
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The driver of the browser
        /// </summary>
        public IWebDriver Driver { get; set; }

        /// <summary>
        /// Whether the browser is still open
        /// </summary>
        public bool IsRunning { get; set; }

        /// <summary>
        /// When the run started
        /// </summary>
        public DateTime Started { get; set; }

        /// <summary>
        /// When the run ended, null while it goes on
        /// </summary>
        public DateTime? Ended { get; set; }

        /// <summary>
        /// Quits the browser and marks the run ended.
        /// </summary>
        public void CloseProcess()
        {
            if (IsRunning)
            {
                IsRunning = false;
                Ended = DateTime.Now;
                Driver.Quit();
            }
        }

        /// <summary>
        /// Releases the driver.
        /// </summary>
        public void Dispose()
        {
            IsRunning = false;
            Driver = null;
        }
    }
}
