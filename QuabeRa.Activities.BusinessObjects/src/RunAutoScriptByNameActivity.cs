/*
 * Queues a run of a business-object workflow found by its Name. It creates an
 * ObjectWorkflowRequest carrying the workflow's unique id, its target object type and the given
 * key, then commits. The lookup, the new request and the commit all go through the one object
 * space. When the designer assembly lies beside this assembly, the activity returns at once and
 * does nothing.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using DevExpress.Data.Filtering;
using QuabeRa.Activities.Common;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Run Auto Script by Name")]
    public class RunAutoScriptByNameActivity : ObjectSpaceActivity<QuabeRa.Automation.BusinessObjects.ObjectWorkflows.BusinessObjectWorkflow>
    {
        public RunAutoScriptByNameActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<string> Name { get; set; }

        [RequiredArgument]
        public InArgument<string> Parameter { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // The check looks in the directory of the executing assembly. If the designer DLL is
            // found there, no lookup is made and no request is created.
            if (System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "QuabeRa.Automation.Designer.dll")))
            {
                return;
            }
            var objectSpace = GetObjectSpace(context);

            var name = Name.Get(context);
            // The Parameter text is stored unchanged as the key of the target object.
            var targetKey = Parameter.Get(context);

            // Matches Name exactly; if several workflows share the name, FindObject returns just
            // one of them.
            var criteria = new BinaryOperator("Name", name);

            var script = objectSpace.FindObject<BusinessObjectWorkflow>(criteria);
            if (script == null)
            {
                throw new Exception("Script not found");
            }

            var newRequest = objectSpace.CreateObject<ObjectWorkflowRequest>();
            newRequest.TargetWorkflowUniqueId = script.GetUniqueId();
            newRequest.TargetObjectType = script.TargetObjectType;
            newRequest.TargetObjectKey = targetKey;
            // The commit stores the new request together with any other pending changes in this
            // object space.
            objectSpace.CommitChanges();
        }
    }
}
