// Stand-in for DevExpress XAF: the validator the stored workflow definitions share.
namespace DevExpress.ExpressApp.Workflow
{
    public static class PersistentWorkflowDefinitionCore
    {
        public static ActivityXamlValidator ActivityXamlValidator { get; set; }
    }

    public class ActivityXamlValidator
    {
    }
}
