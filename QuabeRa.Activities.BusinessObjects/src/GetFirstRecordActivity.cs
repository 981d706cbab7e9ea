/*
 * Returns one persistent object of type T from the workflow's object space, asking for it with no
 * criteria. It fails if no such object exists.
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
using System;

using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Xpo;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Get First Record", ActivityGroupEnum.GroupName.Utilities)]
    [DefaultTypeArgument(typeof(string))]
    public class GetFirstRecordActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        public GetFirstRecordActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
        }
        protected override void Execute(NativeActivityContext context)
        {
            Type type = typeof(T);
            // A null criteria matches any object, so the result is whichever object of T the store
            // finds first. No order is given, so the choice is not stable when many objects exist.
            object record = GetObjectSpace(context).FindObject(type, null);
            if (record == null)
            {
                // An empty table stops the workflow here instead of returning null.
                throw new Exception(string.Format("Object of type {0} not found", typeof(T)));
            }
            else
            {
                Result.Set(context, record);
            }
        }
    }
}
