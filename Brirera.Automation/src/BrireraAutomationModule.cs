using DevExpress.ExpressApp;

namespace Brirera.Automation
{
    /// <summary>
    /// The module that brings the automation's controllers into the application
    /// </summary>
    public sealed class BrireraAutomationModule : ModuleBase
    {
    }
}
