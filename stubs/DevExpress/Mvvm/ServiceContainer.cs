// Stand-in for DevExpress MVVM: services registered on a view model, found by interface or class; a service
// not registered here (or registered to yield to the parent) comes from the parent view model's container.
using System.Collections.Generic;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// Lookup scans registrations from newest to oldest for a service of the type asked for, and of
    /// the key when one is given. When nothing matches, or the match was registered to yield, the
    /// parent view model's container is asked. Its answer wins unless it is null.
    /// </summary>
    public class ServiceContainer : IServiceContainer
    {
        class Entry
        {
            public string Key;
            public object Service;
            public bool YieldToParent;
        }

        readonly object owner;
        readonly List<Entry> entries = new List<Entry>();

        public ServiceContainer(object owner)
        {
            this.owner = owner;
        }

        public void RegisterService(object service, bool yieldToParent = false)
        {
            RegisterService(null, service, yieldToParent);
        }

        public void RegisterService(string key, object service, bool yieldToParent = false)
        {
            entries.RemoveAll(e => e.Service == service || (key != null && e.Key == key));
            entries.Add(new Entry { Key = key, Service = service, YieldToParent = yieldToParent });
        }

        public T GetService<T>() where T : class
        {
            return Find<T>(null);
        }

        public T GetService<T>(string key) where T : class
        {
            return Find<T>(key);
        }

        T Find<T>(string key) where T : class
        {
            // The latest registration wins.
            Entry found = null;
            for (int i = entries.Count - 1; i >= 0 && found == null; i--)
            {
                Entry e = entries[i];
                if (e.Service is T && (key == null || e.Key == key))
                {
                    found = e;
                }
            }
            if (found != null && !found.YieldToParent)
            {
                return (T)found.Service;
            }
            T fromParent = null;
            IServiceContainer parent = ParentContainer;
            if (parent != null)
            {
                fromParent = key == null ? parent.GetService<T>() : parent.GetService<T>(key);
            }
            return fromParent ?? (found == null ? null : (T)found.Service);
        }

        IServiceContainer ParentContainer
        {
            get
            {
                ISupportParentViewModel child = owner as ISupportParentViewModel;
                ISupportServices parent = child == null ? null : child.ParentViewModel as ISupportServices;
                if (parent == null || parent == owner)
                {
                    return null;
                }
                return parent.ServiceContainer;
            }
        }
    }
}
