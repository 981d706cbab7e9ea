using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Workflow.Versioning;

namespace QuabeRa.Automation.BusinessObjects.Helper
{
    /// <summary>
    /// Finds the run records of workflows
    /// </summary>
    public static class ScriptInfoHelper
    {
        public static string MakeTargetObjectHandle(object targetObjectKey)
        {
            return RunningWorkflowInstanceInfoHelper.MakeTargetObjectHandle(targetObjectKey);
        }

        /// <summary>
        /// The run records of a workflow on an object
        /// </summary>
        public static CriteriaOperator CreateSelectInstanceCriteria(object targetObjectKey, string targetWorkflowUniqueId)
        {
            return new GroupOperator(new BinaryOperator("TargetObjectHandle", MakeTargetObjectHandle(targetObjectKey)), new BinaryOperator("ScriptUniqueId", targetWorkflowUniqueId));
        }
    }
}
