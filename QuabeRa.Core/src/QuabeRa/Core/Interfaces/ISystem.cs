namespace QuabeRa.Core.Interfaces
{
    /// <summary>
    /// Facts about the running system
    /// </summary>
    public interface ISystem
    {
        string SoftwareVersion { get; }
    }
}
