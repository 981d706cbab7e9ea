using DevExpress.ExpressApp;
using QuabeRa.Core.Interfaces;
using QuabeRa.Core.Settings;

namespace BrireraDesktop
{
    /// <summary>
    /// The running application and the settings it was started with
    /// </summary>
    public class ApplicationSingleton : IApplication
    {
        public XafApplication Application { get; set; }

        public SoftwareSetting Setting { get; set; }

        public bool IsTestMode()
        {
            return Setting.Test;
        }
    }
}
