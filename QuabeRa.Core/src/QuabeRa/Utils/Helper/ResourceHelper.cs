using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace QuabeRa.Utils.Helper
{
    /// <summary>
    /// Reads resources embedded in the program's assemblies
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// Opens a resource embedded in a loaded assembly
        /// </summary>
        /// <param name="assemblyName">the name of the assembly that holds the resource</param>
        /// <param name="resourceName">the resource's name after the assembly name, e.g. "Images.new_32x32.png"</param>
        /// <returns>the resource's content</returns>
        public static Stream GetEmbeddedResource(string assemblyName, string resourceName)
        {
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == assemblyName)
                ?? Assembly.Load(assemblyName);
            Stream stream = assembly.GetManifestResourceStream(assemblyName + "." + resourceName);
            if (stream == null)
            {
                throw new FileNotFoundException(string.Format("Resource {0} not found in {1}", resourceName, assemblyName));
            }
            return stream;
        }
    }
}
