/*
 * Returns all objects of type T from one named database of the API behind T's form. It follows the
 * same chain as Get Record by Id: attribute, then form, then database by name, then session. It
 * then asks the session for every object of the type instead of a single key.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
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
    [Activity("Get Records", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class GetApiRecordsActivity<T> : ObjectSpaceActivity<IList<T>> where T : class
    {
        [RequiredArgument]
        public InArgument<string> DatabaseName { get; set; }

        public GetApiRecordsActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var objectSpace = GetObjectSpace(context);
            var databaseName = DatabaseName.Get(context);
            var formAttribute = typeof(T).GetAttribute<DatabaseApiAttribute>();

            // Without a DatabaseApiAttribute on T, Result stays unset.
            if (formAttribute != null)
            {
                var form = objectSpace.GetObjectByKey<DatabaseFormObject>(Guid.Parse(formAttribute.FormId));
                // The name match is exact and case-sensitive. An unknown name passes null as the
                // database to TypeRepository.
                var webDatabase = form.Api.Databases.FirstOrDefault(c => c.DatabaseName == databaseName);
                var session = TypeRepository.GetItem<IDatabaseApiSession>(form, webDatabase);

                // The session returns a non-generic IList. It is handed to the IList<T> result as
                // is, with no copying or per-item cast. Get All Records, by contrast, copies into
                // a BindingList<T>.
                IList records = session.GetObjects(typeof(T));
                Result.Set(context, records);
            }
        }
    }
}
