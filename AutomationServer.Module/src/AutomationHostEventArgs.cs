/*
 * Event data holding one AutomationHost, set in the constructor and read-only afterwards.
 */
using System;

namespace AutomationServer.Module
{
    public class AutomationHostEventArgs : EventArgs
    {

        public AutomationHostEventArgs(AutomationHost host)
        {
            AutomationHost = host;
        }

        public AutomationHost AutomationHost { get; private set; }
    }
}
