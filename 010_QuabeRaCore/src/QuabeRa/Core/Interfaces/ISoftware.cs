using System.Reflection;
using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Core.Interfaces
{
    /// <summary>
    /// The software the program runs and the assembly of its generated business classes
    /// </summary>
    public interface ISoftware
    {
        SoftwareObject Software { get; set; }

        Assembly ClassAssembly { get; set; }
    }
}
