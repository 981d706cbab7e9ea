/*
 * Collects every record of type T from all databases attached to the API of the form that T is
 * bound to. T names its form through a DatabaseApiAttribute whose FormId is the form's GUID key.
 * The form is loaded from the workflow's object space. TypeRepository then supplies a session for
 * each of the form's databases, and that session's objects are appended to one BindingList.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.ComponentModel;
using DevExpress.ExpressApp;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Core.Attributes;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Get All Records", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class GetApiProjectRecordsActivity<T> : ObjectSpaceActivity<BindingList<T>> where T : class
    {
        public GetApiProjectRecordsActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var objectSpace = GetObjectSpace(context);
            var dbAttribute = typeof(T).GetAttribute<DatabaseApiAttribute>();

            // If T has no DatabaseApiAttribute, Result is never set and the workflow receives its
            // default value.
            if (dbAttribute != null)
            {
                var records = new BindingList<T>();
                // Guid.Parse throws FormatException when FormId is not GUID text.
                var form = objectSpace.GetObjectByKey<DatabaseFormObject>(Guid.Parse(dbAttribute.FormId));

                foreach (var db in form.Api.Databases)
                {
                    // A session is resolved for each pair of this form and one of its databases.
                    var session = TypeRepository.GetItem<IDatabaseApiSession>(form, db);
                    var objects = session.GetObjects(typeof(T));
                    foreach (var obj in objects)
                    {
                        // Records appear in database order, and within each database in session
                        // order. For example, two databases returning 3 and 2 objects give a list
                        // of 5, with the first database's 3 objects first.
                        records.Add((T)obj);
                    }
                }

                Result.Set(context, records);
            }
        }
    }
}
