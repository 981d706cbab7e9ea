using System.Activities;
using DevExpress.ExpressApp;
using QuabeRa.Data;

namespace AutomationServer.Module
{
    /// <summary>
    /// The root of each run of a host: the workflow's activities find an object space of the run's
    /// own under "AutomationObjectSpace". It is committed when the workflow ends and disposed
    /// however it ends.
    /// </summary>
    public class AutomationObjectSpaceScope : NativeActivity
    {
        public const string ObjectSpacePropertyName = "AutomationObjectSpace";
        private readonly Activity body;

        public AutomationObjectSpaceScope(Activity body)
        {
            this.body = body;
            DisplayName = body.DisplayName;
        }

        protected override void Execute(NativeActivityContext context)
        {
            IObjectSpace objectSpace = DefaultConnectionManager.Instance.GetObjectSpace();
            context.Properties.Add(ObjectSpacePropertyName, objectSpace);
            context.ScheduleActivity(body, (completedContext, completed) =>
            {
                using (objectSpace)
                {
                    objectSpace.CommitChanges();
                }
            }, (faultContext, exception, from) => objectSpace.Dispose());
        }
    }
}
