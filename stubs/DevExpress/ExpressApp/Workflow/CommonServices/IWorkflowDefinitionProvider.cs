// Stand-in for DevExpress XAF: the service a workflow server reads its workflow definitions from.
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Workflow.CommonServices
{
    public interface IWorkflowDefinitionProvider
    {
        IWorkflowDefinition FindDefinition(string uniqueId);

        IList<IWorkflowDefinition> GetDefinitions();
    }
}
