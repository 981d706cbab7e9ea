using System.ComponentModel;

namespace QuabeRa.Installation.Enums.InstallationFiles
{
    /// <summary>
    /// The files of BrireraDocuments that a setup installs, each named by its description
    /// </summary>
    public enum BrireraDocuments
    {
        [Description("QuabeRa.Activities.Document.dll")]
        Document
    }
}
