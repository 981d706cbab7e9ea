/*
 * Describes an installer for one SoftwareObject. The constructor copies the title, version, icon
 * and installation GUID from the program, fixes the shortcut and executable settings, and then
 * gathers files. It writes a desktop.xml holding the installation GUID into the build folder and
 * adds it. It then adds every file named by the core enum sets and, for each add-on that is
 * present and enabled, the files of that add-on's enum set. All source files come from the running
 * application's own startup folder, so the installer bundles the files that sit beside this
 * program.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuabeRa.Data;
using QuabeRa.Installation;
using Brander.Services;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Enums;
using QuabeRa.Core.Brirera;
using QuabeRa.Core.Brirera.Configuration;
using QuabeRa.Installation.Enums.InstallationFiles;
using QuabeRa.Installation.Helper;
using QuabeRa.Utils.Extensions;

namespace Brander.Builder
{
    public class BranderInstallationDetail : InstallationDetail
    {
        /// <summary>
        /// Program being packaged; AddFiles reads its InstallationGUID and Addons, so it must be
        /// assigned before AddFiles runs.
        /// </summary>
        SoftwareObject software;

        public BranderInstallationDetail(SoftwareObject program)
        {
            software = program;
            // DLLs and payload files are read from this application's own folder, the same folder
            // AddFiles uses as the source of every packaged file.
            DllPath = Application.StartupPath;
            // Path where all files are located for building the installation file
            BuildPath = BuildHelper.GetUniqueBuilderPath;

            // Setting the installation file title, version and icon
            Title = program.SoftwareTitle;
            Version = program.SoftwareVersion;
            IconPath = program.IconPath;

            // The installation UID is used to know the defferences between other applications
            InstallId = program.InstallationGUID.ToString();

            // Only a desktop shortcut is requested; the installed program is launched through
            // Desktop.exe.
            DesktopShortcut = true;
            QuicklaunchShortcut = false;
            ExeName = "Desktop.exe";

            // Must stay last: AddFiles writes desktop.xml into BuildPath and reads software, and
            // both are assigned above.
            AddFiles();
        }

        /// <summary>
        /// Builds the file list in a fixed order: the generated configuration first, then the sets
        /// that are always included, then the optional add-on sets. Every set follows the same
        /// pattern: each value of the enum becomes a file path by joining the startup folder with
        /// that value's description, so a value whose description is a file name maps to that file
        /// beside this program.
        /// </summary>
        private void AddFiles()
        {
            //Adding all files from the Brirera application path 
            var brireraAppPath = Application.StartupPath;

            // Creating the desktop configuration file
            var configFile = new DesktopConfiguration
            {
                SoftwareID = software.InstallationGUID.ToString()
            };
            // The configuration is serialized into the build folder before being added, so the
            // installer carries the generated GUID rather than any desktop.xml that sits beside
            // this program.
            string filename = Path.Combine(BuildPath, "desktop.xml");
            DesktopConfiguration.Serialize(filename, configFile);
            AddFile(filename);

            foreach (BrireraDesktopFiles file in BrireraDesktopFiles.GetValues(typeof(BrireraDesktopFiles)))
            {
               // AddFile is not overridden in this class, so base.AddFile and the plain AddFile
               // call above reach the same inherited method.
               base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
            }

            // The core and document sets are added unconditionally, whatever add-ons the program
            // has.
            foreach (CoreFiles file in CoreFiles.GetValues(typeof(CoreFiles)))
            {
                base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
            }

            foreach (BrireraDocuments file in BrireraDocuments.GetValues(typeof(BrireraDocuments)))
            {
                base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
            }

            // Audit Trail Module
            var addon = software.Addons.FirstOrDefault(c => c.Addon == SoftwareComponent.AuditTrailModule);
            // FirstOrDefault takes the first Addons entry for the component; if there is none, or
            // it is disabled, that module's files are left out of the installer. Each following
            // add-on block repeats this check on its own.
            if (addon != null && addon.IsEnabled)
            {

                foreach (AuditTrailModule file in AuditTrailModule.GetValues(typeof(AuditTrailModule)))
                {
                    base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
                }
            }

            // Automation Module
            addon = software.Addons.FirstOrDefault(c => c.Addon == SoftwareComponent.AutomationModule);
            // Automation needs two enum sets, the module files and the core activity files, and
            // both are added only when this one add-on is enabled.
            if (addon != null && addon.IsEnabled)
            {

                foreach (BrireraAutomation file in BrireraAutomation.GetValues(typeof(BrireraAutomation)))
                {
                    base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
                }

                foreach (AutomationCoreActivities file in AutomationCoreActivities.GetValues(typeof(AutomationCoreActivities)))
                {
                    base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
                }
            }

            // Reports Module
            addon = software.Addons.FirstOrDefault(c => c.Addon == SoftwareComponent.ReportsModule);
            if ( addon != null && addon.IsEnabled)
            {

                foreach (ReportsModule file in ReportsModule.GetValues(typeof(ReportsModule)))
                {
                    base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
                }
            }

            // ReportsV2 Module
            addon = software.Addons.FirstOrDefault(c => c.Addon == SoftwareComponent.ReportsModuleV2);
            // ReportsModuleV2 is a separate component from ReportsModule, so either set, both or
            // neither may be included.
            if (addon != null && addon.IsEnabled)
            {

                foreach (ReportsV2Module file in ReportsV2Module.GetValues(typeof(ReportsV2Module)))
                {
                    base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
                }
            }

            // KPI Module
            addon = software.Addons.FirstOrDefault(c => c.Addon == SoftwareComponent.KPIModule);
            if (addon != null && addon.IsEnabled)
            {

                foreach (KPIModule file in KPIModule.GetValues(typeof(KPIModule)))
                {
                    base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
                }
            }

            // StateMachine Module
            addon = software.Addons.FirstOrDefault(c => c.Addon == SoftwareComponent.StateMachineModule);
            if (addon != null && addon.IsEnabled)
            {

                foreach (StateMachineModule file in StateMachineModule.GetValues(typeof(StateMachineModule)))
                {
                    base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
                }
            }

            // Snap Module
            addon = software.Addons.FirstOrDefault(c => c.Addon == SoftwareComponent.SnapModule);
            if (addon != null && addon.IsEnabled)
            {

                foreach (SnapModule file in SnapModule.GetValues(typeof(SnapModule)))
                {
                    base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
                }
            }

            // Analysis Module
            addon = software.Addons.FirstOrDefault(c => c.Addon == SoftwareComponent.AnalysisModule);
            if (addon != null && addon.IsEnabled)
            {

                foreach (AnalysisModule file in AnalysisModule.GetValues(typeof(AnalysisModule)))
                {
                    base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
                }
            }

            // Dashboards Module
            addon = software.Addons.FirstOrDefault(c => c.Addon == SoftwareComponent.DashboardModule);
            if (addon != null && addon.IsEnabled)
            {

                foreach (DashboardModule file in DashboardModule.GetValues(typeof(DashboardModule)))
                {
                    base.AddFile(Path.Combine(brireraAppPath, file.GetDescription()));
                }
            }
        }
    }
}
