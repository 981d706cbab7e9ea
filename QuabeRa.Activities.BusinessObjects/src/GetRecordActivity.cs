/*
 * Loads one persistent object of type T by its key. The key is given as text that must parse as a
 * Guid. The activity fails when the text is not a Guid or when no object has that key.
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

using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Xpo;
using System.ComponentModel;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Get Record", ActivityGroupEnum.GroupName.Utilities)]
    [DefaultTypeArgument(typeof(string))]
    public class GetRecordActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        public GetRecordActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        [Browsable(false)]
        [RequiredArgument]
        public InArgument<string> Key { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
        }
        protected override void Execute(NativeActivityContext context)
        {
            Type type = typeof(T);
            Guid keyValue;
            // Guid.TryParse accepts the usual Guid text forms, with or without hyphens or braces.
            // A null or blank Key takes the format-error branch below.
            if (Guid.TryParse(Key.Get(context), out keyValue))
            {
                // GetObjectByKey returns null for an unknown key. That null is turned into an
                // exception, so the result is never null.
                object record = GetObjectSpace(context).GetObjectByKey(type, keyValue);
                if (record == null)
                {
                    throw new Exception(string.Format("Object of type {0} not found", typeof(T)));
                }
                else
                {
                    Result.Set(context, record);
                }
            }
            else
            {
                throw new Exception("Object Id is incorrectly formatted.");
            }
            
        }
    }
}
