using QuabeRa.Core.Interfaces;

namespace QuabeRa.Core.Brirera
{
    /// <summary>
    /// The version control of a software's data
    /// </summary>
    public class VersionControl : IVersion
    {
    }
}
