using DevExpress.Xpo;

namespace QuabeRa.Core.Workflow.Interfaces
{
    /// <summary>
    /// An object space whose session the workflow activities work on directly
    /// </summary>
    public interface IObjectSession
    {
        Session Session { get; }
    }
}
