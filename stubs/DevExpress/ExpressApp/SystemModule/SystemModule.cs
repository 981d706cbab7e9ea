// Stand-in for DevExpress XAF: the system module every application holds.
namespace DevExpress.ExpressApp.SystemModule
{
    public sealed class SystemModule : ModuleBase
    {
    }
}
