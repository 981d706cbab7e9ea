namespace QuabeRa.Utils.Events
{
    /// <summary>
    /// Sent after an object has been saved
    /// </summary>
    public class SaveObjectEvent : ObjectEventBase
    {
        public SaveObjectEvent(object item) : base(item)
        {
        }
    }
}
