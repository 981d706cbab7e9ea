/*
 * Turns queued ObjectWorkflowRequest rows into started workflows on each timer tick. For every
 * request it looks the definition up through IWorkflowDefinitionProvider, starts it through
 * ObjectWorkflowStartService, and collects the request once handled. All collected requests are
 * deleted and committed together at the end of the pass, so the request table works as a queue
 * this service consumes.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activities;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Workflow;
using DevExpress.ExpressApp.Workflow.CommonServices;
using QuabeRa.Data;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;

namespace AutomationServer.Module.Services {
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class ObjectWorkflowListenerService : AutomationTimerService {
        public ObjectWorkflowListenerService(TimeSpan requestsDetectionPeriod)
            : base(requestsDetectionPeriod) {
        }
        public override void OnTimer() {
            ProcessRequestsToStartWorkflows();
        }
        /// <summary>
        /// Empty hook called once per successful start while the pass's object space is still open
        /// and before the final commit.
        /// </summary>
        protected virtual void OnRequestProcessed(IObjectSpace objectSpace, ObjectWorkflowRequest request) { }
        public virtual void ProcessRequestsToStartWorkflows() {
            List<ObjectWorkflowRequest> processedRequests = new List<ObjectWorkflowRequest>();

            using (IObjectSpace objectSpace = DefaultConnectionManager.Instance.GetObjectSpace()) {
                foreach (ObjectWorkflowRequest request in objectSpace.GetObjects<ObjectWorkflowRequest>()) {
                    try
                    {
                        IWorkflowDefinition definition = GetService<IWorkflowDefinitionProvider>().FindDefinition(request.TargetWorkflowUniqueId);
                        // Requests whose definition is missing or cannot open a host are not
                        // collected, so they stay queued and are tried again on the next tick.
                        if (definition != null && definition.CanOpenHost)
                        {
                            // MultipleRuns of zero or less means a single start; a positive value
                            // starts that many instances, for example 3 gives three StartWorkflow
                            // calls and up to three OnRequestProcessed calls.
                            int runs = ((QuabeRa.Automation.Interfaces.IAutoWorkflowDefinition)definition).MultipleRuns;
                            if (runs <= 0)
                            {
                                if (GetService<ObjectWorkflowStartService>().StartWorkflow(definition.Name, request.TargetWorkflowUniqueId, request.TargetObjectKey.ToString()))
                                {
                                    OnRequestProcessed(objectSpace, request);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < runs; i++)
                                {
                                    if (GetService<ObjectWorkflowStartService>().StartWorkflow(definition.Name, request.TargetWorkflowUniqueId, request.TargetObjectKey.ToString()))
                                    {
                                        OnRequestProcessed(objectSpace, request);
                                    }
                                }
                            }
                            // The request is collected whether or not any start call returned
                            // true, so a start that returned false is not retried.
                            processedRequests.Add(request);
                        }
                    } catch(FaultException fex) {
                        // A FaultException skips collecting the current request, leaving it
                        // queued, and the loop goes on to the next request.
                        Console.WriteLine("An unknown exception was received. " + fex.Message + fex.StackTrace);
                    } catch (Exception e){
                        // Context is attached and the exception rethrown; the requests already
                        // started in this pass are deleted first, so they are not started again.
                        e.Data.Add(@"ObjectWorkflowStartByRequestService.ProcessRequestsToStartWorkflows.currentRequest", string.Format(
                                    "Key={0}, TargetObjectKey={1}, TargetWorkflowUniqueId={2}",
                                    objectSpace.GetKeyValue(request), request.TargetObjectKey, request.TargetWorkflowUniqueId)
                        );
                        objectSpace.Delete(processedRequests);
                        objectSpace.CommitChanges();
                        throw;
                    }
                }
                objectSpace.Delete(processedRequests);
                objectSpace.CommitChanges();
            }
        }
    }
}
