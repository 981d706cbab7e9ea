/*
 * Loads a stored Snap report by its Guid key through the workflow's "AutomationObjectSpace" and
 * returns it as a new SnapReportItem with the report bytes already loaded into a document server.
 * A key that is not a Guid, a missing object space, or a key that matches no stored report each
 * stop the activity with an exception.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Utils;
using System;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("New SnapReport")]
    [ActivityDesignerOptions(AllowDrillIn = false)]

    public sealed class NewSnapReportActivity : NativeActivity<SnapReportItem>
    {
        [RequiredArgument]
        public InArgument<string> Key { get; set; }
        public NewSnapReportActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            Guid snapId;
            // Guid.TryParse accepts the usual text forms, such as 32 hex digits with or without
            // hyphens or braces. Anything else goes to the format error.
            if (Guid.TryParse(Key.Get(context), out snapId))
            {
                IObjectSpace automationObjectSpace = context.Properties.Find("AutomationObjectSpace") as IObjectSpace;
                Guard.ArgumentNotNull(automationObjectSpace, "IObjectSpace");
                // GetObjectByKey looks up the report by primary key and returns null when no
                // report has that key.
                SnapReportObject report = automationObjectSpace.GetObjectByKey<SnapReportObject>(snapId);
                if (report == null)
                {
                    throw new System.Exception("Snap Report not found");
                }
                this.Result.Set(context, new SnapReportItem(report));
            }
            else
            {
                throw new System.Exception("Snap Id is incorrectly formatted.");
            }
        }
    }
}
