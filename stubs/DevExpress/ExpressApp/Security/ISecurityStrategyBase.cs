// Stand-in for DevExpress XAF: the security an application logs on through.
namespace DevExpress.ExpressApp.Security
{
    public interface ISecurityStrategyBase
    {
        string UserName { get; }

        void Logon(IObjectSpace objectSpace);
    }
}
