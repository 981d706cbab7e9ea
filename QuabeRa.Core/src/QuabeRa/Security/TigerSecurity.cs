using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;

namespace QuabeRa.Security
{
    /// <summary>
    /// The platform's security: the auto-login security logs on as the user that runs the program,
    /// without asking
    /// </summary>
    public class TigerSecurity : ISecurityStrategyBase
    {
        public static ISecurityStrategyBase GetAutoLoginSecurity()
        {
            return new TigerSecurity();
        }

        public string UserName { get; private set; }

        public void Logon(IObjectSpace objectSpace)
        {
            UserName = Environment.UserName;
        }
    }
}
