using System.IO;
using System.Xml.Serialization;

namespace QuabeRa.Core.Configuration
{
    /// <summary>
    /// A settings class read from and written to an XML file
    /// </summary>
    /// <typeparam name="T">the settings class</typeparam>
    public abstract class ConfigurationBase<T> where T : ConfigurationBase<T>
    {
        /// <summary>
        /// Reads the settings from a file
        /// </summary>
        /// <param name="path">the settings file</param>
        /// <returns>the settings</returns>
        public static T Deserialize(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes the settings to a file
        /// </summary>
        /// <param name="path">the settings file</param>
        /// <param name="configuration">the settings</param>
        public static void Serialize(string path, T configuration)
        {
            using (FileStream stream = File.Create(path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, configuration);
            }
        }
    }
}
