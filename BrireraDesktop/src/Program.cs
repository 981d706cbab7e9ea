/*
 * Starts the desktop program from its command-line arguments. Main turns them into a
 * SoftwareSetting, and Open then registers the implementations that later TypeRepository lookups
 * return. Open also opens the data file as the default connection, loads the software record and
 * generates its class assembly. That assembly must exist before DesktopModule is constructed,
 * because the module's constructor reads it. Finally the application is set up, and the registered
 * application singleton receives both the application and the setting.
 */
using System;
using System.Diagnostics;
using System.IO;
using Brirera.Automation;
using Brirera.Automation.Builder;
using Brirera.Desktop.Builder;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Core.Settings;
using QuabeRa.Core.Singletons;
using QuabeRa.Data;
using QuabeRa.Data.VistaDb;
using QuabeRa.Security;
using QuabeRa.Utils;

namespace BrireraDesktop
{
    public static class Program
    {
        /// <summary>
        /// Runs the software of the data file named by the SoftwareSetting arguments
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            Trace.Listeners.Add(new ConsoleTraceListener());
            Open(SoftwareSetting.GetSoftwareSetting(args)).Start();
        }

        /// <summary>
        /// Registers what the controllers and editors read, opens the data file as the default
        /// connection, generates the software's classes and sets the application up on them, its
        /// model kept beside the data file
        /// </summary>
        public static DesktopApplication Open(SoftwareSetting setting)
        {
            TypeRepository.Register<IConnection>(typeof(VistaConnection));
            TypeRepository.Register<ISoftware>(typeof(SoftwareSingleton));
            TypeRepository.Register<IApplication>(typeof(ApplicationSingleton));
            TypeRepository.Register<IApplicationObjectSpace>(typeof(ApplicationObjectSpace));
            BrireraAutomationRepository.MapClasses();

            DefaultConnectionManager.Instance.SetDefaultConnection(setting.Datalocation, false);
            ISoftware software = TypeRepository.GetItem<ISoftware>();
            // With null criteria, FindObject returns the first SoftwareObject in the session.
            software.Software = DefaultConnectionManager.Instance.GetSession().FindObject<SoftwareObject>(null);
            software.ClassAssembly = ClassAssemblyBuilder.GenerateAssembly(software.Software);

            DesktopApplication application = new DesktopApplication { Title = software.Software.SoftwareTitle, UserModelDifferenceFilePath = Path.GetDirectoryName(Path.GetFullPath(setting.Datalocation)) };
            application.Modules.Add(new DesktopModule());
            // When the data file's schema does not match, it is updated in place and the mismatch
            // is marked handled instead of stopping startup.
            application.DatabaseVersionMismatch += (sender, e) =>
            {
                e.Updater.Update();
                e.Handled = true;
            };
            application.Security = TigerSecurity.GetAutoLoginSecurity();
            application.Setup();

            // The cast holds because IApplication is registered as ApplicationSingleton above; its
            // Setting stays null until this point.
            ApplicationSingleton current = (ApplicationSingleton)TypeRepository.GetItem<IApplication>();
            current.Application = application;
            current.Setting = setting;
            return application;
        }
    }
}
