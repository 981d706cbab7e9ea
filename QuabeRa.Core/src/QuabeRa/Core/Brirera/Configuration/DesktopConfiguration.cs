using QuabeRa.Core.Configuration;

namespace QuabeRa.Core.Brirera.Configuration
{
    /// <summary>
    /// The settings of an installed software, written to desktop.xml beside Desktop.exe
    /// </summary>
    public class DesktopConfiguration : ConfigurationBase<DesktopConfiguration>
    {
        public string SoftwareID { get; set; }

        /// <summary>
        /// The folder an installed software takes its data updates from, with the $LOCALDATA$
        /// token the setup expands
        /// </summary>
        public static string GetInstallUpgradeDirectory()
        {
            return @"$LOCALDATA$\Temp\QuabeRa";
        }
    }
}
