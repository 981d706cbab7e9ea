using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp.Workflow.Server;
using DevExpress.Persistent.Base;

namespace AutomationServer.Module
{
    /// <summary>
    /// Opens and closes the hosts of the server's workflows. OpenHosts asks its HostsOpening
    /// subscribers for the activities, which they hand to RefreshHosts. Errors go to
    /// CustomHandleException, and are logged when nobody handles them.
    /// </summary>
    public class AutomationHostManager : IDisposable
    {
        private readonly string baseUri;
        private readonly Dictionary<string, AutomationHost> hosts = new Dictionary<string, AutomationHost>();

        public AutomationHostManager(string baseUri)
        {
            this.baseUri = baseUri;
        }

        public event EventHandler HostsOpening;

        public event EventHandler<AutomationHostEventArgs> HostCreated;

        /// <summary>
        /// Raised when an opening pass has ended, whether or not it opened hosts
        /// </summary>
        public event EventHandler HostsOpened;

        public event EventHandler<CustomHandleExceptionEventArgs> CustomHandleException;

        /// <summary>
        /// The open host of a workflow, or null
        /// </summary>
        public AutomationHost FindHost(string activityUniqueId)
        {
            lock (hosts)
            {
                AutomationHost host;
                return hosts.TryGetValue(activityUniqueId, out host) ? host : null;
            }
        }

        /// <summary>
        /// An error of a HostsOpening subscriber ends this opening pass
        /// </summary>
        public void OpenHosts()
        {
            try
            {
                HostsOpening?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
            HostsOpened?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Closes the open hosts and opens one for each activity, keyed by its workflow's unique id
        /// </summary>
        public void RefreshHosts(IDictionary<string, Activity> activities)
        {
            CloseHosts();
            foreach (KeyValuePair<string, Activity> activity in activities)
            {
                AutomationHost host = new AutomationHost(activity.Key, activity.Value, new Uri(baseUri + "/" + activity.Key));
                host.Host.Faulted += (sender, e) => HandleException(new AutomationHostFaultedException(host));
                HostCreated?.Invoke(this, new AutomationHostEventArgs(host));
                host.Open();
                lock (hosts)
                {
                    hosts[activity.Key] = host;
                }
                Tracing.Tracer.LogText(string.Format("Opened the host of {0} at {1}/{2}", activity.Value.DisplayName, baseUri, activity.Key));
            }
        }

        public void CloseHosts()
        {
            List<AutomationHost> closing;
            lock (hosts)
            {
                closing = hosts.Values.ToList();
                hosts.Clear();
            }
            foreach (AutomationHost host in closing)
            {
                host.Close();
                Tracing.Tracer.LogText(string.Format("Closed the host of {0}", host.Host.Activity.DisplayName));
            }
        }

        private void HandleException(Exception exception)
        {
            if (CustomHandleException == null)
            {
                Tracing.Tracer.LogError(exception);
                return;
            }
            CustomHandleException(this, new CustomHandleExceptionEventArgs(exception));
        }

        public void Dispose()
        {
            CloseHosts();
        }
    }
}
