/*
 * Runs the body of a ForEachActivity once for each record of a collection. Each scheduled item is
 * taken from the enumerator that the base class keeps in a workflow variable.
 */
using System.Activities;
using System.Activities.Presentation;
using System.Collections.Generic;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;


namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Loop Record Collection", ActivityGroupEnum.GroupName.Import)]
    [DefaultTypeArgument(typeof(string))]
    public class LoopRecordsActivity<T> : Common.ForEachActivity<T>
    {
        public LoopRecordsActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void ScheduleAction(NativeActivityContext context, T argument)
        {
            // The argument passed in is ignored. The item is read from valueEnumerator's Current,
            // so this relies on the enumerator having been advanced to a valid position already.
            IEnumerator<T> item = valueEnumerator.Get(context);
            base.ScheduleAction(context, item.Current);            
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
        }
    }
}
