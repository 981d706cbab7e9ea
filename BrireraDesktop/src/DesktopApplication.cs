using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win;
using DevExpress.ExpressApp.Xpo;
using DevExpress.XtraSplashScreen;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data;

namespace BrireraDesktop
{
    /// <summary>
    /// Desktop's application: its object spaces work on the default data file, and it shows the
    /// default wait form while it works
    /// </summary>
    public class DesktopApplication : WinApplication, ISplashScreen
    {
        protected override void CreateDefaultObjectSpaceProvider(CreateCustomObjectSpaceProviderEventArgs args)
        {
            args.ObjectSpaceProvider = new XPObjectSpaceProvider(new ConnectionStringDataStoreProvider(DefaultConnectionManager.Instance.GetSession().Connection.ConnectionString));
        }

        public void ShowDefaultWaitForm(string caption, string description)
        {
            SplashScreenManager.ShowDefaultWaitForm(caption, description);
        }

        public void StopDefaultWaitForm()
        {
            SplashScreenManager.CloseDefaultWaitForm();
        }
    }
}
