/*
 * Starts the application. It first installs global exception handlers and skin settings. It then
 * maps repository classes and reads the local configuration, applies any pending update of the
 * brand database, and stores the UI synchronization context. Next it starts branding and sets the
 * default database connection. MainForm runs only if the registration check passes, with a splash
 * screen shown first. Any exception from startup is passed to the registered IExceptionHandler.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using QuabeRa.Core.Configuration;
using QuabeRa.Data;
using QuabeRa.Installation;
using QuabeRa.Utils;
using QuabeRa.Utils.Interfaces;
using QuabeRa.Utils.Threading;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using Brander.Services;
using Brander.Configuration;
using Brander.Builder;

namespace Brander
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Both handlers forward to IExceptionHandler: ThreadException catches exceptions on
            // the UI thread, and UnhandledException catches those on other threads.
            AppDomain.CurrentDomain.UnhandledException += currentDomain_UnhandledException;
            Application.ThreadException += Application_ThreadException;
            DevExpress.XtraEditors.WindowsFormsSettings.AllowDefaultSvgImages = DevExpress.Utils.DefaultBoolean.False;
            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.Skins.SkinManager.EnableMdiFormSkins();
            DevExpress.Skins.SkinManager.EnableFormSkinsIfNotVista();

            try
            {
                // Runs before any configuration or database work.
                RepositoryBuilder.MapClasses();
                BranderConfiguration config = ConfigurationBase<BranderConfiguration>.Deserialize(BranderConfiguration.GetLocalConfigPath());
                string filepath = config.GetBrandFile();
                // A pending update is a file with the brand database's name in the update
                // directory.
                string updatePath = Path.Combine(BranderConfiguration.UpdateDataDirectory, config.BrandDatabaseName);
                // When an update is waiting, it overwrites the brand file and is then deleted, so
                // it is applied only once.
                if (File.Exists(updatePath))
                {
                    File.Copy(updatePath, filepath, true);
                    File.Delete(updatePath);
                }

                // Creating a WinForms control installs a WindowsFormsSynchronizationContext on
                // this thread, so Current can be stored for later marshalling back to the UI
                // thread.
                using (Form mainForm = new Form())
                {
                    SynchronizationContext mainSyncContext = SynchronizationContext.Current;
                    if (mainSyncContext != null)
                    {
                        MainThreadSingleton.Instance.SyncContext = mainSyncContext;
                    }
                }

                // Starts from the brand file only after any update has been copied over it.
                BrandingService.Instance.Startup(filepath);

                DefaultConnectionManager.Instance.SetDefaultConnection(config.GetDatabaseFile(),true);
                // If the check fails, Main returns without showing any window.
                if(CheckReg())
                {
                    BrandingService.Instance.ShowSplashScreen();

                    Application.Run(new MainForm());
                }
            }
            catch (Exception ex)
            {
                // Startup failures are shown through the same handler as runtime exceptions.
                TypeRepository.GetItem<IExceptionHandler>().ShowError(ex);
            }
        }
        private static bool CheckReg()
        {
            Checkup ch = new Checkup();
            return ch.CheckRegVersion();
        }
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            TypeRepository.GetItem<IExceptionHandler>().ShowError(e.Exception);
        }

        private static void currentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            TypeRepository.GetItem<IExceptionHandler>().ShowError((Exception)e.ExceptionObject);
        }
    }
}
