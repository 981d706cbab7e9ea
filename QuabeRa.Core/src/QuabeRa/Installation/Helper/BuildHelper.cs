using System;
using System.IO;

namespace QuabeRa.Installation.Helper
{
    /// <summary>
    /// Folders for building setups
    /// </summary>
    public static class BuildHelper
    {
        /// <summary>
        /// A new, empty folder of its own under the temporary folder
        /// </summary>
        public static string GetUniqueBuilderPath
        {
            get
            {
                string path = Path.Combine(Path.GetTempPath(), "QuabeRa", "Builder", Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
