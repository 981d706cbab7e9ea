/*
 * Holds the Brander settings and computes the folders and file paths the tool uses. These are a
 * per-Id data directory under the local application data folder for the project and brand
 * databases, a setup-builder folder that can be wiped, a testing folder, and the location of
 * brander.xml beside the executable. Loading and saving use the base class's Deserialize and
 * Serialize. The data and testing folder methods create the folder if it is missing, so callers
 * always get an existing directory.
 */
using System.Xml.Serialization;
using QuabeRa.Core.Configuration;
using QuabeRa.Data.Interfaces;

namespace Brander.Configuration
{
    public class BranderConfiguration : ConfigurationBase<BranderConfiguration>, ISoftwareConfiguration
    {
        private const string LocalDataFolder = "$LOCALDATA$";
        private const string LocalTempFolder = @"\QuabeRa\Temp";
        /// <summary>
        /// DatabaseName is XmlIgnore, so its value comes from this constructor, not from the
        /// settings file.
        /// </summary>
        public BranderConfiguration()
        {
            DatabaseName = "projects.brirera";
           
        }
        /// <summary>
        /// The only read-write instance property without XmlIgnore, so it is the instance value
        /// that XML serialization would write. It also names the per-installation data folder.
        /// </summary>
        public string Id { get; set; }

        [XmlIgnore]
        public string DatabaseName { get; set; }

        [XmlIgnore]
        public static string FileName
        {
            get { return "brander.xml"; }
        }

        [XmlIgnore]
        public string BrandDatabaseName
        {
            get { return "brand.brirera"; }
        }

        [XmlIgnore]
        public string LocalFolder { get; set; }

        [XmlIgnore]
        public string UpgradeFolderName { get; set; }

        [XmlIgnore]
        public string StorageFolderName { get; set; }

        [XmlIgnore]
        public string LocalDirectory { get { return ""; } }

        /// <summary>
        /// Mirrors the static UpdateDataDirectory, which resolves to the local application data
        /// folder plus Temp\QuabeRa.
        /// </summary>
        [XmlIgnore]
        public string UpgradeDirectory { get { return UpdateDataDirectory; } }

        [XmlIgnore]
        public static string UpdateDataDirectory
        {
            get
            {
                var systemFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                return string.Format("{0}\\{1}", systemFolder, @"Temp\QuabeRa");
            }
        }

        public virtual string GetDataDirectory()
        {
            // For Id "A1" this builds StorageDirectory + "\TS_A1", that is, the local application
            // data folder plus QuabeRa\ESBrander\TS_A1. A null Id formats as empty, giving a
            // folder ending in "TS_".
            var dir = string.Format("{0}\\{1}_{2}", StorageDirectory, "TS", Id);
            if (!System.IO.Directory.Exists(dir)) { System.IO.Directory.CreateDirectory(dir); }
            return dir;
        }

        public string GetDatabaseFile()
        {
            // Goes through GetDataDirectory, so the data folder is created if needed before the
            // database path is returned. GetBrandFile below does the same for the brand database.
            return (System.IO.Path.Combine(GetDataDirectory(), DatabaseName));
        }

        public string GetBrandFile()
        {
            return (System.IO.Path.Combine(GetDataDirectory(), BrandDatabaseName));    
        }

        public static string GetConfigurationPath()
        {
            // Built from the executable's startup folder. The local-config methods below use the
            // AppDomain base directory instead.
            return string.Format("{0}\\{1}", System.Windows.Forms.Application.StartupPath, FileName);
        }

        public static string TestingFolder()
        {
            var systemPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            var systemFolder = System.IO.Path.Combine(systemPath, @"QuabeRa\ESBrander\Testing");
            // Creates the folder on first use, so callers always receive an existing directory.
            if (!System.IO.Directory.Exists(systemFolder)) { System.IO.Directory.CreateDirectory(systemFolder);}
            return systemFolder;
        }

        public static string StorageDirectory
        {
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\QuabeRa\ESBrander"; }
        }

        public static string SetupBuilderDirectory
        {
            get
            {
                var systemFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                return string.Format("{0}\\{1}", systemFolder, @"QuabeRa\Setup");
            }
        }

        public static void SetupDirectoryCleanup()
        {
            try
            {
                // The setup folder is deleted recursively with its whole contents, then the log
                // files are removed. Any exception is swallowed, so if the directory delete fails,
                // log deletion is skipped too.
                var systemFolder = SetupBuilderDirectory;
                if (System.IO.Directory.Exists(systemFolder))
                {
                    System.IO.Directory.Delete(systemFolder, true);
                }
                DeleteLogs();
            }
            catch (System.Exception)
            {
                // ignored
            }
        }

        private static void DeleteLogs()
        {
            // Lists only the top level of the application base directory. An exception while
            // deleting one file stops the loop before the remaining files are deleted.
            var files = System.IO.Directory.GetFiles(System.AppDomain.CurrentDomain.BaseDirectory,"*.log");
            foreach (var f in files)
            {
                System.IO.File.Delete(f);
            }
        }

        public static BranderConfiguration GetLocalConfigFile()
        {
            var path = string.Format("{0}\\{1}", System.AppDomain.CurrentDomain.BaseDirectory, FileName);
            return Deserialize(path);
        }

        public static string GetLocalConfigPath()
        {
            return string.Format("{0}\\{1}", System.AppDomain.CurrentDomain.BaseDirectory, FileName);
        }

        public static void SaveLocalConfigFile(BranderConfiguration file)
        {
            var path = string.Format("{0}\\{1}", System.AppDomain.CurrentDomain.BaseDirectory, FileName);
            Serialize(path, file);
        }

        public string GetInstallUpgradeDirectory()
        {
            // Returns the literal $LOCALDATA$ token followed by the relative path. The token is
            // not expanded here, so the result is not a usable folder path by itself.
            return LocalDataFolder + @"\Temp\QuabeRa";
        }
    }
}
