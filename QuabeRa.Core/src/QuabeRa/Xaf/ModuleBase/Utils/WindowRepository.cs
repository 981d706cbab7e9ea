/*
 * Keeps the open main windows in a list; unregistering removes the first entry equal to the
 * window, if any.
 */
using System.Collections.Generic;

namespace QuabeRa.Xaf.ModuleBase.Utils
{
    /// <summary>
    /// The open main windows
    /// </summary>
    public static class WindowRepository
    {
        private static readonly List<object> windows = new List<object>();

        public static void Unregister(object window)
        {
            windows.Remove(window);
        }
    }
}
