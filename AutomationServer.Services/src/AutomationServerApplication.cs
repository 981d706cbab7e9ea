using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Xpo;
using AutomationServer.Module.Providers;
using QuabeRa.Data;

namespace AutomationServer.Services
{
    /// <summary>
    /// The server's application: its object spaces work on the default data file
    /// </summary>
    public class AutomationServerApplication : XafApplication
    {
        protected override void CreateDefaultObjectSpaceProvider(CreateCustomObjectSpaceProviderEventArgs args)
        {
            args.ObjectSpaceProvider = new XPObjectSpaceProvider(new ServerDatabaseConnectionProvider(DefaultConnectionManager.Instance.GetSession().Connection));
        }
    }
}
