/*
 * Fetches one record of type T by string key from a named database of the API behind T's form. The
 * form's GUID comes from T's DatabaseApiAttribute, and the form is loaded from the workflow's
 * object space. The database is chosen by name among the form's API databases. TypeRepository
 * supplies the session for that form and database, and the session's GetObjectByKey produces the
 * result.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Linq;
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
    [Activity("Get Record by Id", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class GetApiRecordByIdActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        [RequiredArgument]
        public InArgument<string> DatabaseName { get; set; }
        [RequiredArgument]
        public InArgument<string> Key { get; set; }

        public GetApiRecordByIdActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var objectSpace = GetObjectSpace(context);
            var databaseName = DatabaseName.Get(context);
            var id = Key.Get(context);
            var formAttribute = typeof(T).GetAttribute<DatabaseApiAttribute>();

            // Without the attribute on T, nothing is looked up and Result is left unset.
            if (formAttribute != null)
            {
                var form = objectSpace.GetObjectByKey<DatabaseFormObject>(Guid.Parse(formAttribute.FormId));
                // Names are compared with ==, which is exact and case-sensitive. If no database
                // has this name, null is passed to TypeRepository as the database.
                var webDatabase = form.Api.Databases.FirstOrDefault(c=>c.DatabaseName == databaseName);
                var session = TypeRepository.GetItem<IDatabaseApiSession>(form, webDatabase);

                // The key string goes to the session unchanged. Any conversion to the database's
                // key type is left to the session.
                var instance = session.GetObjectByKey(typeof(T), id);
                Result.Set(context, instance);
            }
        }
    }
}
