using System;

namespace QuabeRa.Automation.Browser
{
    /// <summary>
    /// One run of a phantomjs script: its process and when it started and ended.
    /// </summary>
    public class PhantomScriptProcess : IDisposable
    {
        /// <summary>
        /// Id of the run
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Id of the phantomjs process
        /// </summary>
        public int ProcessId { get; set; }

        /// <summary>
        /// Whether the script is still running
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
        /// Marks the run no longer running.
        /// </summary>
        public void Dispose()
        {
            IsRunning = false;
        }
    }
}
