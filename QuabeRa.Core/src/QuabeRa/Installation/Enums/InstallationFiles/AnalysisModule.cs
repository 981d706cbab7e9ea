namespace QuabeRa.Installation.Enums.InstallationFiles
{
    /// <summary>
    /// The files of AnalysisModule that a setup installs; this build has none of them
    /// </summary>
    public enum AnalysisModule
    {
    }
}
