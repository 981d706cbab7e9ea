// Stand-in for Chilkat: what every replacement type shares, the last error text and the unlock
// calls, which answer false: the replacement makes no key and passes no unlock.
using System;
using System.IO;

namespace Chilkat
{
    public abstract class ComponentBase : IDisposable
    {
        public string LastErrorText { get; protected set; } = string.Empty;

        public bool VerboseLogging { get; set; }

        public bool IsUnlocked()
        {
            return false;
        }

        public bool UnlockComponent(string unlockCode)
        {
            LastErrorText = "Component is not unlocked.";
            return false;
        }

        public bool SaveLastError(string path)
        {
            try
            {
                File.WriteAllText(path, LastErrorText);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Records the error and answers false, as the failing call does.</summary>
        protected bool Fail(string error)
        {
            LastErrorText = error;
            return false;
        }

        /// <summary>Runs an action, answering false with the exception's text when it throws.</summary>
        protected bool Try(Action action)
        {
            try
            {
                action();
                LastErrorText = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                return Fail(ex.Message);
            }
        }

        public virtual void Dispose()
        {
        }
    }
}
