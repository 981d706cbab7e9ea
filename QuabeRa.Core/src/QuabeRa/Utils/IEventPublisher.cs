namespace QuabeRa.Utils
{
    /// <summary>
    /// Delivers events to the listeners registered for their type
    /// </summary>
    public interface IEventPublisher
    {
        void RegisterListener(object listener);

        void UnregisterListener(object listener);

        void SendEvent<T>(T message);
    }
}
