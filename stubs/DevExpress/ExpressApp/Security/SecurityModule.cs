// Stand-in for DevExpress XAF: the security module.
namespace DevExpress.ExpressApp.Security
{
    public sealed class SecurityModule : ModuleBase
    {
    }
}
