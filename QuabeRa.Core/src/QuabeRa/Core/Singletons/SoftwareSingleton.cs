using System.Drawing;
using System.Reflection;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;

namespace QuabeRa.Core.Singletons
{
    /// <summary>
    /// The software the program runs, set once its data file is read
    /// </summary>
    public class SoftwareSingleton : ISoftware
    {
        public SoftwareObject Software { get; set; }

        public Assembly ClassAssembly { get; set; }

        public Font SystemFont
        {
            get { return SystemFonts.DefaultFont; }
        }
    }
}
