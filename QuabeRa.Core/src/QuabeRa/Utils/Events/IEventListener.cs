namespace QuabeRa.Utils.Events
{
    /// <summary>
    /// Receives the events of one type sent through the EventPublisher
    /// </summary>
    /// <typeparam name="T">the event type</typeparam>
    public interface IEventListener<T>
    {
        void Handle(T message);
    }
}
