using System.Drawing;
using System.Reflection;
using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Core.Interfaces
{
    /// <summary>
    /// The software the program runs, the assembly of its generated business classes and the
    /// font its editors show text in
    /// </summary>
    public interface ISoftware
    {
        SoftwareObject Software { get; set; }

        Assembly ClassAssembly { get; set; }

        Font SystemFont { get; }
    }
}
