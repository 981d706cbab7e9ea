using System.ComponentModel;

namespace QuabeRa.Installation.Enums.InstallationFiles
{
    /// <summary>
    /// The files of BrireraDesktopFiles that a setup installs, each named by its description
    /// </summary>
    public enum BrireraDesktopFiles
    {
        [Description("Desktop.exe")]
        Desktop,
        [Description("QuabeRa.Desktop.Common.dll")]
        DesktopCommon,
        [Description("Brirera.Automation.dll")]
        Automation,
        [Description("QuabeRa.Automation.Browser.dll")]
        Browser
    }
}
