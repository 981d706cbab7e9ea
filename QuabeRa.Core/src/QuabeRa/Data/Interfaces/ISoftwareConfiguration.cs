namespace QuabeRa.Data.Interfaces
{
    /// <summary>
    /// The settings of a program that keeps its data in data files
    /// </summary>
    public interface ISoftwareConfiguration
    {
    }
}
