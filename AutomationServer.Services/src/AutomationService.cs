/*
 * Hosts the automation server process. A single lazily created instance builds the software's
 * class assembly, configures the application with its modules and auto-login security, logs it on,
 * and then starts an HTTP automation server. Start and Stop share the app and server fields, so
 * Restart tears both down and builds them again. The object-space members pass through to the
 * running application and need Start to have finished, which the constructor ensures by calling
 * it.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.Xpo.Updating;
using Brirera.Desktop.Builder;
using QuabeRa.Core;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data;
using QuabeRa.Security;
using QuabeRa.Utils;
using DevExpress.Data.Filtering;
using AutomationServer.Module;
using System.Reflection;
using DevExpress.ExpressApp.Workflow;
using System.IO;
using QuabeRa.Utils.Attributes;
using QuabeRa.Automation.Browser;

namespace AutomationServer.Services
{
    [Singleton]
    /// <summary>
    /// Entry class of the server.
    /// </summary>
    public class AutomationService : IDisposable, IApplicationObjectSpace
    {
        #region Variables

        private AutomationServer.Module.AutomationServer server;
        private AutomationServerApplication app;

        private static AutomationService _Instance;
        #endregion
        /// <summary>
        /// Constructing the service starts the whole server, so the first read of Instance has that
        /// side effect.
        /// </summary>
        public AutomationService()
        {
            InitializeContext();
        }

        public static AutomationService Instance
        {
            get
            {
                // The instance is created only on first access, and later reads return the same
                // object.
                if (_Instance == null)
                {
                    _Instance = new AutomationService();
                }

                return _Instance;
            }
        }

        private void InitializeContext()
        {
            Start();
        }

        /// <summary>
        /// Gets the Server Name based on the software title
        /// </summary>
        public string ServerName
        {
            // For a software title of "Lab", this returns "Lab Server".
            get { return string.Format("{0} Server", TypeRepository.GetItem<ISoftware>().Software.SoftwareTitle); }
        }


        /// <summary>
        /// Start the server
        /// </summary>
        private void Start()
        {
            // Runs before the application is built, so the class assembly is registered before the
            // modules and Setup need it.
            CreateClasses();

            app = new AutomationServerApplication();
            app.DatabaseVersionMismatch += App_DatabaseVersionMismatch;
            // Modules are added between BeginInit and EndInit so the module list is initialized as
            // one batch.
            app.Modules.BeginInit();
            app.Modules.Add(new AutomationServerModule());
            app.Modules.Add(new WorkflowModule());
            app.Modules.Add(new CoreModule());
            app.Modules.Add(new SecurityModule());

            app.Modules.EndInit();

            // Security is assigned before Setup, and Logon later signs in through this auto-login
            // security.
            app.Security = TigerSecurity.GetAutoLoginSecurity();
            app.Setup();

            // Clears the main-module flag in the database once setup has completed.
            UpdateModuleInfo();

            app.Logon();

            var httpAddress = "http://localhost:46232";
            server = new AutomationServer.Module.AutomationServer(httpAddress);
            server.CustomHandleException += (sender, e) =>
            {
                DevExpress.Persistent.Base.Tracing.Tracer.LogError(e.Exception);

                // Leaving Handled false lets the exception go on to the server's default handling
                // after it is logged.
                e.Handled = false;
            };
            server.Start();
        }

        void App_DatabaseVersionMismatch(object sender, DatabaseVersionMismatchEventArgs e)
        {
            // Applies the database update automatically and marks the mismatch as handled, so
            // setup continues without a prompt.
            e.Updater.Update();
            e.Handled = true;
        }

        /// <summary>
        /// Stop the server
        /// </summary>
        public void Stop()
        {
            // The script repository is released first, before the server and application are shut
            // down.
            ChromeScriptRepository.Instance.Dispose();
            // The null checks let Stop run even when Start failed before creating these objects.
            if (server != null)
            {
                server.Stop();
                server.Dispose();
            }

            if (app != null)
            {
                app.Exit();

                app.Dispose();
            }
        }

        /// <summary>
        /// Restart the server
        /// </summary>
        public void Restart()
        {
            Stop();
            // Start assigns new application and server objects in place of the stopped ones.
            Start();
        }

        #region Private Methods 

        /// <summary>
        /// Create software classes
        /// </summary>
        private void CreateClasses()
        {
            // A prebuilt client assembly beside the executable is used first. The assembly is
            // generated from the software definition only when that file is absent.
            string clientAssemblyPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "QuabeRa.Builder.Client.UI.dll");

            var software = TypeRepository.GetItem<ISoftware>().Software;
            //Check for the dll in the same directory then load from this path
            if (File.Exists(clientAssemblyPath))
            {
                TypeRepository.GetItem<ISoftware>().ClassAssembly = Assembly.LoadFrom(clientAssemblyPath);
                return;
            }

            //Generate the assembly locally
            TypeRepository.GetItem<ISoftware>().ClassAssembly = ClassAssemblyBuilder.GenerateAssembly(software);
        }


        /// <summary>
        /// Updates the ModuleInfo Table to remove the IsMain = true
        /// </summary>
        private void UpdateModuleInfo()
        {
            using (var os = DefaultConnectionManager.Instance.GetObjectSpace())
            {
                // Only the first module record with IsMain set is found and cleared. If there is
                // no such record, nothing is committed.
                ModuleInfo info = os.FindObject<ModuleInfo>(new BinaryOperator("IsMain", true));
                if (info != null)
                {
                    info.IsMain = false;
                    os.SetModified(info);
                    os.CommitChanges();
                    os.Dispose();
                }
            }
        }

        /// <summary>
        /// Shows a notification message.
        /// </summary>
        /// <param name="options">notification message option</param>
        private void ShowNotification(MessageOptions options)
        {
            app.ShowViewStrategy.ShowMessage(options);
        }
        #endregion

        public void Dispose()
        {
            // Disposing stops the server and the application through Stop.
            Stop();
        }

        public System.Collections.Generic.IList<IObjectSpaceProvider> ObjectSpaceProviders
        {
            // Valid only after Start has created the application.
            get { return app.ObjectSpaceProviders; }
        }

        public DevExpress.ExpressApp.IObjectSpace CreateObjectSpace()
        {
            return app.CreateObjectSpace();
        }

        public DevExpress.ExpressApp.IObjectSpace CreateObjectSpace(Type type)
        {
            return app.CreateObjectSpace(type);
        }
    }
}
