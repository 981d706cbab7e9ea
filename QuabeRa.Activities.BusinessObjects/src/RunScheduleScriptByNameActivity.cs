/*
 * Marks a scheduled workflow, found by its Name, to run now by setting its RunNow flag and
 * committing. Like the auto-script activity, it does nothing when the designer assembly lies
 * beside this assembly.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using DevExpress.Data.Filtering;
using QuabeRa.Activities.Common;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Automation.BusinessObjects.ScheduledWorkflows;
using QuabeRa.Utils.Extensions;
using DevExpress.Xpo;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Run Schedule Script by Name")]
    public class RunScheduleScriptByNameActivity : ObjectSpaceActivity<QuabeRa.Automation.BusinessObjects.ScheduledWorkflows.ScheduledWorkflow>
    {
        public RunScheduleScriptByNameActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<string> Name { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // If the designer DLL is present next to the executing assembly, the activity returns
            // before any lookup or change.
            if (System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "QuabeRa.Automation.Designer.dll")))
            {
                return;
            }

            var objectSpace = GetObjectSpace(context);

            var name = Name.Get(context);

            var criteria = new BinaryOperator("Name", name);

            // Matches Name exactly; with duplicate names only one of the workflows is flagged.
            var script = objectSpace.FindObject<ScheduledWorkflow>(criteria);
            if (script == null)
            {
                throw new Exception("Script not found");
            }
            // Only the flag is set and stored; the workflow itself is not run by this activity.
            script.RunNow = true;
            script.Save();
            // Save registers the change on the object, and CommitChanges then writes every pending
            // change in the object space.
            objectSpace.CommitChanges();
        }
    }
}
