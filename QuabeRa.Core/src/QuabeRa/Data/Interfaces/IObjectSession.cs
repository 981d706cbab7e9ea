using DevExpress.Xpo;

namespace QuabeRa.Data.Interfaces
{
    /// <summary>
    /// An object space whose session the workflow activities work on directly
    /// </summary>
    public interface IObjectSession
    {
        Session Session { get; }
    }
}
