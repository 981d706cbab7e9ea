/*
 * Keeps one AutomationScriptRunObject row per workflow instance, recording which script ran,
 * against which target object, and its current state. Each method opens and disposes its own
 * object space from DefaultConnectionManager and commits before returning.
 * CreateRunningWorkflowInstanceInfo writes the row at start with state "Started", and
 * SetInstanceInfoState later overwrites that state by instance id.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.MiddleTier;
using DevExpress.ExpressApp.Workflow;
using DevExpress.ExpressApp.Workflow.Versioning;
using AutomationServer.Module.Interfaces;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Automation.BusinessObjects.Helper;
using QuabeRa.Data;

namespace AutomationServer.Module.Services {
    public class AutomationRunningInstanceInfoService : ServiceBase, IRunningScriptInfoService {
        public const string InstanceIdPropertyName = "InstanceId";
        Type runningWorkflowInstanceInfoType;

        protected override void OnInitialized() {
            base.OnInitialized();
        }

        public AutomationRunningInstanceInfoService() {
            runningWorkflowInstanceInfoType = typeof(AutomationScriptRunObject);
        }
        /// <summary>
        /// Looks the row up by target object key and workflow unique id rather than by instance id,
        /// using the criteria built by ScriptInfoHelper.
        /// </summary>
        public AutomationScriptRunObject FindWorkflowInstanceInfo(string targetWorkflowUniqueId, object targetObjectKey) {
            using (IObjectSpace objectSpace = DefaultConnectionManager.Instance.GetObjectSpace()) {
                return (AutomationScriptRunObject)objectSpace.FindObject(runningWorkflowInstanceInfoType, ScriptInfoHelper.CreateSelectInstanceCriteria(targetObjectKey, targetWorkflowUniqueId));
            }
        }
        public void CreateRunningWorkflowInstanceInfo(string targetWorkflowName, string targetWorkflowUniqueId, object targetObjectKey, Guid instanceHandle) {
            using (IObjectSpace objectSpace = DefaultConnectionManager.Instance.GetObjectSpace()) {
                // Acts as an upsert keyed by instance handle: an existing row for the same
                // instance is overwritten in place instead of duplicated.
                AutomationScriptRunObject runningWorkflowInfo = (AutomationScriptRunObject)objectSpace.FindObject(runningWorkflowInstanceInfoType, CriteriaOperator.Parse("InstanceId = ?", instanceHandle));
                if (runningWorkflowInfo == null) {
                    runningWorkflowInfo = (AutomationScriptRunObject)objectSpace.CreateObject(runningWorkflowInstanceInfoType);
                }
                runningWorkflowInfo.ScriptName = targetWorkflowName;
                runningWorkflowInfo.InstanceId = instanceHandle;
                // RunDate uses the server's local time, and the target key is stored as the handle
                // produced by RunningWorkflowInstanceInfoHelper.
                runningWorkflowInfo.RunDate = DateTime.Now;
                runningWorkflowInfo.TargetObjectHandle = RunningWorkflowInstanceInfoHelper.MakeTargetObjectHandle(targetObjectKey);
                runningWorkflowInfo.ScriptUniqueId = targetWorkflowUniqueId;
                runningWorkflowInfo.State = "Started";
                objectSpace.CommitChanges();
            }
        }

        public void SetInstanceInfoState(Guid instanceHandle, string state) {
            using (IObjectSpace objectSpace = DefaultConnectionManager.Instance.GetObjectSpace()) {
                // If no row exists for the instance the state change is dropped and nothing is
                // committed.
                AutomationScriptRunObject runningWorkflowInfo = (AutomationScriptRunObject)objectSpace.FindObject(runningWorkflowInstanceInfoType, new BinaryOperator(InstanceIdPropertyName, instanceHandle));
                if (runningWorkflowInfo != null) {
                    runningWorkflowInfo.State = state;
                    objectSpace.CommitChanges();
                }
            }
        }
    }
}
