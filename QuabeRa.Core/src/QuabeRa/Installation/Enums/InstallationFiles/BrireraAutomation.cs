using System.ComponentModel;

namespace QuabeRa.Installation.Enums.InstallationFiles
{
    /// <summary>
    /// The files of BrireraAutomation that a setup installs, each named by its description
    /// </summary>
    public enum BrireraAutomation
    {
        [Description("AutomationServer.exe")]
        Server,
        [Description("AutomationServer.Module.dll")]
        ServerModule
    }
}
