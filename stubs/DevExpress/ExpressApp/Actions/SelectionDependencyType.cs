// Stand-in for DevExpress XAF: what an action needs selected in the view to be enabled.
namespace DevExpress.ExpressApp.Actions
{
    public enum SelectionDependencyType
    {
        Independent,
        RequireSingleObject,
        RequireMultipleObjects
    }
}
