using System.Reflection;
using QuabeRa.Core.Interfaces;

namespace QuabeRa.Core.Singletons
{
    /// <summary>
    /// Facts about the running program
    /// </summary>
    public class SystemSingleton : ISystem
    {
        /// <summary>
        /// The version of the program that runs
        /// </summary>
        public string SoftwareVersion
        {
            get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString(); }
        }
    }
}
