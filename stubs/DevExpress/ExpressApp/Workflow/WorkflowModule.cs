// Stand-in for DevExpress XAF: the workflow module of an application.
namespace DevExpress.ExpressApp.Workflow
{
    public sealed class WorkflowModule : ModuleBase
    {
    }
}
