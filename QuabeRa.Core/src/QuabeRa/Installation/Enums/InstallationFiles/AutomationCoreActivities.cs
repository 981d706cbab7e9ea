using System.ComponentModel;

namespace QuabeRa.Installation.Enums.InstallationFiles
{
    /// <summary>
    /// The files of AutomationCoreActivities that a setup installs, each named by its description
    /// </summary>
    public enum AutomationCoreActivities
    {
        [Description("QuabeRa.Activities.BusinessObjects.dll")]
        BusinessObjects
    }
}
