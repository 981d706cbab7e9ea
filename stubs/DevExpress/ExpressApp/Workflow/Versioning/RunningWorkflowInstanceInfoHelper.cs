// Stand-in for DevExpress XAF: how a run record names the object its workflow runs on.
namespace DevExpress.ExpressApp.Workflow.Versioning
{
    public static class RunningWorkflowInstanceInfoHelper
    {
        /// <summary>The key as text; null for no key.</summary>
        public static string MakeTargetObjectHandle(object targetObjectKey)
        {
            return targetObjectKey == null ? null : targetObjectKey.ToString();
        }
    }
}
