using DevExpress.ExpressApp;

namespace QuabeRa.Core.Interfaces
{
    /// <summary>
    /// The running application and how it was started
    /// </summary>
    public interface IApplication
    {
        XafApplication Application { get; }

        /// <summary>
        /// Whether the software runs to be tried out from the designer
        /// </summary>
        bool IsTestMode();
    }
}
