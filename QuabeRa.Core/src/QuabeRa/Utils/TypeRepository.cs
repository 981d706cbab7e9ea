using System;
using System.Collections.Generic;

namespace QuabeRa.Utils
{
    /// <summary>
    /// Maps interfaces to the classes that implement them; each interface resolves to one shared
    /// instance, created on first use
    /// </summary>
    public static class TypeRepository
    {
        private static readonly Dictionary<Type, Type> types = new Dictionary<Type, Type>();
        private static readonly Dictionary<Type, object> items = new Dictionary<Type, object>();
        private static readonly object sync = new object();

        /// <summary>
        /// Registers the class that implements an interface, replacing an earlier registration
        /// </summary>
        /// <typeparam name="T">the interface</typeparam>
        /// <param name="type">the implementing class</param>
        public static void Register<T>(Type type)
        {
            if (!typeof(T).IsAssignableFrom(type))
            {
                throw new ArgumentException(string.Format("{0} does not implement {1}", type, typeof(T)));
            }
            lock (sync)
            {
                types[typeof(T)] = type;
                items.Remove(typeof(T));
            }
        }

        /// <summary>
        /// Gets the instance registered for an interface
        /// </summary>
        /// <typeparam name="T">the interface</typeparam>
        /// <returns>the shared instance</returns>
        public static T GetItem<T>()
        {
            lock (sync)
            {
                object item;
                if (!items.TryGetValue(typeof(T), out item))
                {
                    Type type;
                    if (!types.TryGetValue(typeof(T), out type))
                    {
                        throw new InvalidOperationException(string.Format("No class is registered for {0}", typeof(T)));
                    }
                    item = Activator.CreateInstance(type, true);
                    items[typeof(T)] = item;
                }
                return (T)item;
            }
        }

        /// <summary>
        /// Gets a new instance of the class registered for an interface, made with these
        /// constructor arguments
        /// </summary>
        public static T GetItem<T>(params object[] args)
        {
            Type type;
            lock (sync)
            {
                if (!types.TryGetValue(typeof(T), out type))
                {
                    throw new InvalidOperationException(string.Format("No class is registered for {0}", typeof(T)));
                }
            }
            return (T)Activator.CreateInstance(type, args);
        }
    }
}
