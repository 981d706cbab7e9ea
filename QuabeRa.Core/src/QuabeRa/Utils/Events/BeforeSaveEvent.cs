namespace QuabeRa.Utils.Events
{
    /// <summary>
    /// Sent before an object is saved
    /// </summary>
    public class BeforeSaveEvent : ObjectEventBase
    {
        public BeforeSaveEvent(object item) : base(item)
        {
        }
    }
}
