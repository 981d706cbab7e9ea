using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Core.Providers;
using QuabeRa.Core.Singletons;
using QuabeRa.Data;
using QuabeRa.Data.VistaDb;
using QuabeRa.Utils;

namespace AutomationServer.Services
{
    static class Program
    {
        /// <summary>
        /// Opens the data file named on the command line, else by the DataFile setting beside the
        /// program, reads its software and runs the server's window
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Trace.Listeners.Add(new ConsoleTraceListener());
            TypeRepository.Register<IConnection>(typeof(VistaConnection));
            TypeRepository.Register<ISoftware>(typeof(SoftwareSingleton));
            TypeRepository.Register<IDatabaseApiSession>(typeof(DatabaseApiSession));

            string dataFile = Path.Combine(Application.StartupPath, args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["DataFile"]);
            DefaultConnectionManager.Instance.SetDefaultConnection(dataFile, false);
            TypeRepository.GetItem<ISoftware>().Software = DefaultConnectionManager.Instance.GetSession().FindObject<SoftwareObject>(null);
            Application.Run(new ServerForm());
        }
    }
}
