/*
 * Creates workflow requests when an XPO object is saved, for each active workflow configured for
 * its exact type. StartWorkFlows stores the object in shared state, loads the workflows through a
 * session held for the builder's lifetime, and decides per workflow whether to start it. Starting
 * writes a new ObjectWorkflowRequest through a separate application object space. Dispose releases
 * the session.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.Xpo;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Data;
using QuabeRa.Utils;
using QuabeRa.Utils.Extensions;

namespace Brirera.Automation.Builder
{
    public class AutomationRequestBuilder : IDisposable
    {
        /// <summary>
        /// Set by StartWorkFlows and read by the private helpers, so those helpers only work after
        /// StartWorkFlows has run.
        /// </summary>
        private XPCustomObject currentObject;
        /// <summary>
        /// Used only for reads (workflows and existing requests); requests are written through
        /// object spaces instead.
        /// </summary>
        private Session session;

        private static AutomationRequestBuilder instance;
        public static AutomationRequestBuilder Instance
        {
            get
            {
                if (instance == null) instance = new AutomationRequestBuilder();
                return instance;
            }
        }

        private XafApplication MainApplication
        {
            get { return TypeRepository.GetItem<QuabeRa.Core.Interfaces.IApplication>().Application; }
        }

        public AutomationRequestBuilder()
        {
            session = DefaultConnectionManager.Instance.GetSession();
        }

        public void StartWorkFlows(object item, bool isNew)
        {
            if (item == null || !item.GetType().InheritsOrImplements(typeof(XPCustomObject))) return;
            currentObject = (XPCustomObject)item;
            var typeInfo = XafTypesInfo.Instance.FindTypeInfo(currentObject.GetType());
            // The key identifies the object in requests, so types without a key member are skipped
            // entirely.
            if (typeInfo.KeyMember == null) return;
            var targetObjectKey = typeInfo.KeyMember.GetValue(currentObject);
            foreach (var objectChangedWorkflow in GetObjectChangedWorkflows())
            {
                // The non-short-circuit & still means both must be true: on a new object an
                // OnCreate workflow starts with no criteria check or duplicate lookup; otherwise
                // the criteria branch is tried.
                if (objectChangedWorkflow.OnCreate & isNew)
                    StartWorkFlow(objectChangedWorkflow);
                else if (objectChangedWorkflow.FitsCriteria)
                {
                    if (string.IsNullOrEmpty(objectChangedWorkflow.Criteria))
                        continue;
                    if (!MatchesCriteria(objectChangedWorkflow.Criteria))
                        continue;
                    // A criteria workflow starts at most once per object: if a request with this
                    // key and workflow id exists, e.g. key 5 already recorded, nothing is created.
                    var groupOperator = new GroupOperator(
                        new BinaryOperator("TargetObjectKey", targetObjectKey),
                        new BinaryOperator("TargetWorkflowUniqueId", objectChangedWorkflow.GetUniqueId()));
                    var request = session.FindObject<ObjectWorkflowRequest>(groupOperator);
                    if (request == null)
                        StartWorkFlow(objectChangedWorkflow);
                }
            }
        }

        private void StartWorkFlow(BusinessObjectWorkflow objectChangedWorkflow)
        {
            if (currentObject == null) return;
            var typeInfo = XafTypesInfo.Instance.FindTypeInfo(currentObject.GetType());
            // Key is read again from currentObject; the caller already ensured a key member
            // exists.
            var targetObjectKey = typeInfo.KeyMember.GetValue(currentObject);
            CreateServerRequest(objectChangedWorkflow, targetObjectKey, typeInfo);
        }

        private bool MatchesCriteria(string criteria)
        {
            // Parsed on every call and evaluated in memory against the object, not in the
            // database.
            var op = CriteriaOperator.Parse(criteria);
            return currentObject.Fit(op);
        }

        private IEnumerable<BusinessObjectWorkflow> GetObjectChangedWorkflows()
        {
            // Matches the object's exact runtime type, so workflows set for a base type are not
            // found.
            var groupOperator = new GroupOperator(
                new BinaryOperator("TargetObjectType", currentObject.GetType()),
                new BinaryOperator("IsActive", true));

            return new XPCollection<BusinessObjectWorkflow>(session, groupOperator);
        }

        private void CreateServerRequest(BusinessObjectWorkflow objectChangedWorkflow, object targetObjectKey, ITypeInfo typeInfo)
        {
            // The request is committed immediately and the object space disposed, independent of
            // the caller's own transaction.
            using (var os = MainApplication.CreateObjectSpace())
            {
                var request = os.CreateObject<ObjectWorkflowRequest>();
                request.TargetWorkflowUniqueId = objectChangedWorkflow.GetUniqueId();
                request.TargetObjectType = typeInfo.Type;
                request.TargetObjectKey = targetObjectKey;
                os.CommitChanges();
            }
        }

        public void Dispose()
        {
            if (session != null) session.Dispose();
        }
    }
}
