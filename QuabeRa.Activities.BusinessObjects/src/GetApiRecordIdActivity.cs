/*
 * Returns the id of an API record as a string by calling GetId on the record as IApiObject. The
 * activity needs no object space.
 */
using System.Activities;
using System.Activities.Presentation;
using DevExpress.ExpressApp;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Core.Attributes;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    /// <summary>
    /// This is the only activity in these files whose Activity attribute names no group.
    /// </summary>
    [Activity("Get Record Id")]
    [DefaultTypeArgument(typeof(string))]
    public sealed class GetApiRecordIdActivity<T> : NativeActivity<string> where T : class
    {
        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        public GetApiRecordIdActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // A null record, or one that does not implement IApiObject, leaves Result unset and
            // raises no error.
            var record = Record.Get(context) as IApiObject;

            if (record != null)
                Result.Set(context, record.GetId());
        }
    }
}
