/*
 * Returns a record collection of T built only from the XPO session behind the workflow's object
 * space. Unlike the criteria-based Get Records activity, no filter is passed.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;
using QuabeRa.Utils.Interfaces;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data.Interfaces;

using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;
using QuabeRa.Activities.Common.BusinessObjects;
using DevExpress.Data.Filtering;


namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Get All Records", ActivityGroupEnum.GroupName.Utilities)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class GetAllRecordsCollectionActivity<T> : ObjectSpaceActivity<RecordCollection<T>> where T : class
    {
        public GetAllRecordsCollectionActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void Execute(NativeActivityContext context)
        {
            // The cast throws InvalidCastException if the object space does not implement
            // IObjectSession, so this activity needs an XPO-backed object space.
            var list = new RecordCollection<T>(((IObjectSession)GetObjectSpace(context)).Session);
            Result.Set(context, list);
        }
    }
}
