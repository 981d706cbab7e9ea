/*
 * Tracks PhantomJS script processes in a shared list and kills and drops stale ones on a timer.
 * AddService registers a process unless one with the same Id is already tracked. Every 150 seconds
 * the timer sweeps under the list's lock. A script that is not running, ended at least a minute
 * ago, or has run without an end time for 60 minutes has its OS phantomjs process killed by
 * ProcessId, then is removed from the list and disposed. Dispose kills tracked processes, disposes
 * the scripts, detaches the shared Instance and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace QuabeRa.Automation.Browser
{
    public class PhantomScriptRepository : IDisposable
    {
        private static PhantomScriptRepository instance;

        private static readonly object instanceLock = new object();

        /// <summary>
        /// The repository is created on first use under instanceLock; Dispose resets the field, so
        /// the next call builds a new repository.
        /// </summary>
        public static PhantomScriptRepository Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new PhantomScriptRepository();
                    }
                    return instance;
                }
            }
        }

        private System.Timers.Timer cleanupTimer = new System.Timers.Timer();

        /// <summary>
        /// Duplicates are judged by the Id property, not by reference. The list is guarded by
        /// locking the list itself.
        /// </summary>
        private List<PhantomScriptProcess> scripts = new List<PhantomScriptProcess>();

        public PhantomScriptRepository()
        {
            SetTimer();
        }

        public void AddService(PhantomScriptProcess process)
        {
            lock (this.scripts)
            {
                if (!this.scripts.Any(c => c.Id == process.Id))
                {
                    this.scripts.Add(process);
                }
            }
        }

        private void SetTimer()
        {
            cleanupTimer = new System.Timers.Timer(150000);
            // Hook up the Elapsed event for the timer. 
            cleanupTimer.Elapsed += CleanupTimer_Elapsed;
            cleanupTimer.AutoReset = true;
            cleanupTimer.Enabled = true;
        }

        /// <summary>
        /// This runs even when the list is empty; Cleanup then simply iterates nothing.
        /// </summary>
        private void CleanupTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (this.scripts)
            {
                Cleanup();
            }
        }

        private void Cleanup()
        {
            var scriptsList = new List<PhantomScriptProcess>();
            try
            {
                foreach (var script in this.scripts)
                {
                    if (script.IsRunning)
                    {
                        // Same retention rule as the Chrome sweep but with a 60 minute limit. A
                        // running script with no Ended that started 59 minutes ago is kept, and at
                        // 60 minutes it is swept. Once Ended is set, the script is kept until a
                        // minute has passed.
                        if (!script.Ended.HasValue || !(script.Ended.Value.AddMinutes(1) <= DateTime.Now))
                        {
                            if (script.Ended.HasValue)
                            {
                                continue;
                            }

                            if (!(script.Started.AddMinutes(60) <= DateTime.Now))
                            {
                                continue;
                            }
                        }
                    }

                    // Only the phantomjs process with the script's ProcessId is killed. The entry
                    // is dropped either way, also when that process has already exited.
                    foreach (var proc in Process.GetProcessesByName("phantomjs").Where(p => p.Id == script.ProcessId))
                    {
                        if (proc.Id == script.ProcessId)
                        {
                            try
                            {
                                // Kill throws if the process has exited in the meantime or access
                                // is refused; the exception is ignored so the sweep goes on.
                                proc.Kill();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // Keeps a second tracked entry with the same Id from being queued, and
                    // disposed, twice.
                    if (!scriptsList.Any(c => c.Id == script.Id))
                    {
                        scriptsList.Add(script);
                    }
                }

                // Removal follows the foreach because changing a List during enumeration throws.
                // An exception anywhere earlier lands in the catch and leaves every script in
                // place for the next tick.
                scriptsList.ForEach(c => { this.scripts.Remove(c); });

                // Scripts are disposed only after they leave the list, so no later sweep sees a
                // disposed script.
                scriptsList.ForEach(c => { c.Dispose(); });
            }
            catch (Exception)
            {
            }
        }

        #region Dispose

        /// <summary>
        /// This kills only phantomjs processes that belong to tracked scripts. Each kill has its
        /// own try, so one failure does not stop the rest. The tracked scripts are then disposed.
        /// </summary>
        public void Dispose()
        {
            lock (this.scripts)
            {
                var phantoms = Process.GetProcessesByName("phantomjs");
                foreach (var proc in phantoms)
                {
                    try
                    {
                        // Processes are matched here by ProcessId, whereas AddService and the
                        // sweep's de-duplication use Id.
                        if (this.scripts.Any(c => c.ProcessId == proc.Id))
                        {
                            proc.Kill();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                this.scripts.ForEach(c => { c.Dispose(); });
            }
            lock (instanceLock)
            {
                // A disposed repository no longer sweeps, so the next Instance is a new one.
                if (instance == this)
                {
                    instance = null;
                }
            }
            // Detaching the handler keeps later ticks from sweeping this disposed repository.
            cleanupTimer.Elapsed -= CleanupTimer_Elapsed;
            cleanupTimer.Dispose();
        }


        #endregion
    }
}
