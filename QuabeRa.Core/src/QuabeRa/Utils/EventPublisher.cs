/*
 * Routes events by type: the static methods forward to the IEventPublisher that TypeRepository
 * resolves, and the explicit interface methods keep the listener list. Only listeners implementing
 * IEventListener of the exact type argument T receive an event, so a listener for ObjectEventBase
 * gets nothing from SendEvent<SaveObjectEvent>.
 */
using System.Collections.Generic;
using System.Linq;
using QuabeRa.Utils.Events;

namespace QuabeRa.Utils
{
    /// <summary>
    /// Sends events to every registered object that implements IEventListener for the event's
    /// type. The static members go through the IEventPublisher registered in the TypeRepository.
    /// </summary>
    public class EventPublisher : IEventPublisher
    {
        private readonly List<object> listeners = new List<object>();

        private static IEventPublisher Publisher
        {
            get { return TypeRepository.GetItem<IEventPublisher>(); }
        }

        public static void RegisterListener(object listener)
        {
            Publisher.RegisterListener(listener);
        }

        public static void UnregisterListener(object listener)
        {
            Publisher.UnregisterListener(listener);
        }

        public static void SendEvent<T>(T message)
        {
            Publisher.SendEvent(message);
        }

        void IEventPublisher.RegisterListener(object listener)
        {
            lock (listeners)
            {
                // Registering the same object twice keeps one entry, so it handles each event
                // once.
                if (!listeners.Contains(listener))
                {
                    listeners.Add(listener);
                }
            }
        }

        void IEventPublisher.UnregisterListener(object listener)
        {
            lock (listeners)
            {
                listeners.Remove(listener);
            }
        }

        void IEventPublisher.SendEvent<T>(T message)
        {
            List<IEventListener<T>> targets;
            // Matching listeners are copied under the lock and called outside it, so handlers can
            // register or unregister without altering the list being looped over.
            lock (listeners)
            {
                targets = listeners.OfType<IEventListener<T>>().ToList();
            }
            foreach (IEventListener<T> listener in targets)
            {
                listener.Handle(message);
            }
        }
    }
}
