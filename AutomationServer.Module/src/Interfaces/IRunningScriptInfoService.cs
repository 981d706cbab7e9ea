using System;

namespace AutomationServer.Module.Interfaces
{
    /// <summary>
    /// Keeps the run records of the workflows the server starts
    /// </summary>
    public interface IRunningScriptInfoService
    {
        void CreateRunningWorkflowInstanceInfo(string targetWorkflowName, string targetWorkflowUniqueId, object targetObjectKey, Guid instanceHandle);

        void SetInstanceInfoState(Guid instanceHandle, string state);
    }
}
