/*
 * Returns the Id of a record when the record is a TigerObjectBase. For a null record or any other
 * type, the result is left unset and no error is raised.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;
using QuabeRa.Utils.Interfaces;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data.Interfaces;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Get Record Id")]
    [DefaultTypeArgument(typeof(string))]
    public sealed class GetRecordIdActivity<T> : NativeActivity<string> where T : class
    {
        public GetRecordIdActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        [RequiredArgument]
        public InArgument<T> Record { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            // The as cast turns a null or non-matching record into null instead of throwing.
            var obj = Record.Get(context) as TigerObjectBase;
            if (obj != null)
            {
                Result.Set(context, obj.Id);
            }
        }
    }
}
