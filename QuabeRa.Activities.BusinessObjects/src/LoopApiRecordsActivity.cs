/*
 * A loop activity built on ForEachActivity<T>. Each iteration schedules its body with the current
 * item of the base class's stored enumerator. It does not use the argument it receives from the
 * base class.
 */
using System.Activities;
using System.Activities.Presentation;
using DevExpress.ExpressApp;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Activities.Common;
using QuabeRa.Core.Interfaces;
using DevExpress.Xpo;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Loop Records", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public class LoopApiRecordsActivity<T> : ForEachActivity<T>
    {
        public LoopApiRecordsActivity()
            : base()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void ScheduleAction(NativeActivityContext context, T argument)
        {
            // valueEnumerator belongs to the base class and holds this execution's enumerator in
            // the workflow context.
            var enumerator = valueEnumerator.Get(context);

            // The item passed to the loop body is enumerator.Current. The incoming argument
            // parameter is not used.
            base.ScheduleAction(context, enumerator.Current);
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            // The override only calls the base class, so the metadata is the same as
            // ForEachActivity<T>.
            base.CacheMetadata(metadata);
        }
    }
}
