namespace QuabeRa.Installation.Enums.InstallationFiles
{
    /// <summary>
    /// The files of ReportsV2Module that a setup installs; this build has none of them
    /// </summary>
    public enum ReportsV2Module
    {
    }
}
