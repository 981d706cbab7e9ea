/*
 * Exception for a faulted AutomationHost that also copies the host's ActivityUniqueId into Data
 * under a fixed key.
 */
using System;

namespace AutomationServer.Module
{
    public class AutomationHostFaultedException : Exception
    {
        public AutomationHostFaultedException(AutomationHost host)
        {
            Host = host;
            Data.Add("AutomationHost.ActivityUniqueId", host.ActivityUniqueId);
        }
        public AutomationHost Host { get; set; }
    }

}
