// Stand-in for DevExpress XAF: a stored workflow: its XAML, and whether a host may be opened for it.
namespace DevExpress.ExpressApp.Workflow
{
    public interface IWorkflowDefinition
    {
        string Name { get; }

        string Xaml { get; }

        bool CanOpenHost { get; }

        string GetUniqueId();

        string GetActivityTypeName();
    }
}
