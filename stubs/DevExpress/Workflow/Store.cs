// Stand-in for DevExpress workflow: the stored instance and key data types the server looks for.
namespace DevExpress.Workflow.Store
{
    public interface IWorkflowInstance
    {
    }

    public interface IInstanceKey
    {
    }
}
