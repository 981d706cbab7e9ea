namespace QuabeRa.Core.Interfaces
{
    /// <summary>
    /// The version control of a software's data
    /// </summary>
    public interface IVersion
    {
    }
}
