using DevExpress.ExpressApp;

namespace QuabeRa.Core
{
    /// <summary>
    /// The module of the platform's core business classes
    /// </summary>
    public sealed class CoreModule : ModuleBase
    {
    }
}
