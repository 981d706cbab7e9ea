namespace QuabeRa.Core.Interfaces
{
    /// <summary>
    /// A record of an API database, and the session it is read and written through
    /// </summary>
    public interface IApiObject
    {
        IDatabaseApiSession Session { get; set; }

        /// <summary>
        /// Whether the record is not in its database yet
        /// </summary>
        bool IsNew();

        string GetId();
    }
}
