namespace QuabeRa.Installation.Enums.InstallationFiles
{
    /// <summary>
    /// The files of ReportsModule that a setup installs; this build has none of them
    /// </summary>
    public enum ReportsModule
    {
    }
}
