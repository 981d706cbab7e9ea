/*
 * Keeps a process-wide registry of Chrome script processes keyed by Guid and retires stale ones on
 * a timer. Callers register processes with AddBrowser and can close one by Guid. A timer fires
 * every 150 seconds on a thread-pool thread and sweeps the map under the same lock those methods
 * take. A sweep removes entries whose script is not running, ended at least a minute ago, or has
 * run without an end time for 30 minutes; when the script has a driver and an id, the sweep quits
 * the driver and disposes the script first. Dispose shuts down and clears every entry, detaches
 * the shared Instance and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace QuabeRa.Automation.Browser
{
    public class ChromeScriptRepository : IDisposable
    {
        private static ChromeScriptRepository instance;

        private static readonly object instanceLock = new object();

        /// <summary>
        /// The object is created on first use under instanceLock, so concurrent first calls share
        /// one repository. The constructor is public, so separately built repositories can exist,
        /// each with its own timer.
        /// </summary>
        public static ChromeScriptRepository Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new ChromeScriptRepository();
                    }
                    return instance;
                }
            }
        }

        private System.Timers.Timer cleanupTimer = new System.Timers.Timer();

        /// <summary>
        /// Guarded by locking the dictionary itself; AddBrowser, CloseBrowser, the timer sweep and
        /// Dispose all take this lock.
        /// </summary>
        private Dictionary<Guid, ChromeScriptProcess> browsers = new Dictionary<Guid, ChromeScriptProcess>();

        public ChromeScriptRepository()
        {
            SetTimer();
        }

        /// <summary>
        /// A Guid that is already present keeps its first process; the new one is ignored and not
        /// disposed.
        /// </summary>
        public void AddBrowser(Guid browser, ChromeScriptProcess process)
        {
            lock (this.browsers)
            {
                if (!this.browsers.ContainsKey(browser))
                {
                    this.browsers.Add(browser, process);
                }
            }
        }

        /// <summary>
        /// The process is closed but its entry stays in the map, so only a later sweep or Dispose
        /// removes it. An unknown Guid does nothing.
        /// </summary>
        public void CloseBrowser(Guid browser)
        {
            lock (this.browsers)
            {
                if (this.browsers.ContainsKey(browser))
                {
                    ChromeScriptProcess chrome;
                    this.browsers.TryGetValue(browser, out chrome);
                    if (chrome != null)
                    {
                        chrome.CloseProcess();
                    }
                }
            }
        }

        private void SetTimer()
        {
            // 150000 ms is 2.5 minutes; AutoReset keeps the timer firing until Dispose.
            cleanupTimer = new System.Timers.Timer(150000);
            // Hook up the Elapsed event for the timer. 
            cleanupTimer.Elapsed += CleanupTimer_Elapsed;
            cleanupTimer.AutoReset = true;
            cleanupTimer.Enabled = true;
        }

        private void CleanupTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (this.browsers)
            {
                if (this.browsers.Count > 0)
                {
                    Cleanup();
                }
            }
        }

        private void Cleanup()
        {
            var swept = new List<Guid>();
            try
            {
                foreach (var browser in this.browsers)
                {
                    var script = browser.Value;
                    if (script.IsRunning)
                    {
                        // A running script is kept only while it ended under a minute ago, or
                        // while it has no end time and started under 30 minutes ago. Running with
                        // Ended 30 s ago is kept; running with no Ended and Started 31 minutes ago
                        // falls through and is swept; a script that is not running is swept at
                        // once.
                        if (!script.Ended.HasValue || !(script.Ended.Value.AddMinutes(1) <= DateTime.Now))
                        {
                            if (script.Ended.HasValue)
                            {
                                continue;
                            }

                            if (!(script.Started.AddMinutes(30) <= DateTime.Now))
                            {
                                continue;
                            }
                        }
                    }

                    // Entries with no driver or an empty Id are removed without being shut down or
                    // disposed.
                    if (script.Driver != null && !String.IsNullOrEmpty(script.Id))
                    {
                        ShutdownProcess(script);
                        script.Dispose();
                    }
                    swept.Add(browser.Key);
                }

                // Removal waits until enumeration ends, because changing a Dictionary inside its
                // foreach throws. If anything in the loop throws, the catch skips this step and
                // nothing is removed on that tick.
                swept.ForEach(c => { this.browsers.Remove(c); });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Quit failures are swallowed, so a dead driver cannot abort a sweep or Dispose.
        /// </summary>
        private void ShutdownProcess(ChromeScriptProcess script)
        {
            try
            {
                if (script.Driver != null)
                {
                    script.Driver.Quit();
                }
            }
            catch (Exception)
            {
            }
        }

        #region Dispose

        public void Dispose()
        {
            lock (this.browsers)
            {
                // Unlike the sweep, this quits and disposes every entry regardless of its Driver
                // or Id.
                foreach (var script in this.browsers)
                {
                    ShutdownProcess(script.Value);
                    script.Value.Dispose();
                }
                this.browsers.Clear();
            }
            lock (instanceLock)
            {
                // A disposed repository no longer sweeps, so the next Instance is a new one.
                if (instance == this)
                {
                    instance = null;
                }
            }
            cleanupTimer.Elapsed -= CleanupTimer_Elapsed;
            cleanupTimer.Dispose();
        }

        #endregion
    }
}
