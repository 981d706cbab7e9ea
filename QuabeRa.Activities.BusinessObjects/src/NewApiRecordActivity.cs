/*
 * Creates a new, unsaved instance of T bound to the API session of a named database. It resolves
 * T's form and the named database the same way Get Record by Id does. It then creates T and
 * assigns it that session. Nothing is stored here; Save Record later persists the instance through
 * the same session.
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
    [Activity("New Record", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class NewApiRecordActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        [RequiredArgument]
        public InArgument<string> DatabaseName { get; set; }

        public NewApiRecordActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var objectSpace = GetObjectSpace(context);
            var databaseName = DatabaseName.Get(context);
            var formAttribute = typeof(T).GetAttribute<DatabaseApiAttribute>();

            // Without a DatabaseApiAttribute on T, no instance is created and Result stays unset.
            if (formAttribute != null)
            {
                var form = objectSpace.GetObjectByKey<DatabaseFormObject>(Guid.Parse(formAttribute.FormId));
                // The match is exact and case-sensitive. An unknown name passes null as the
                // database to TypeRepository.
                var webDatabase = form.Api.Databases.FirstOrDefault(c => c.DatabaseName == databaseName);
                var session = TypeRepository.GetItem<IDatabaseApiSession>(form, webDatabase);

                // T must be creatable by CreateInstance and implement IApiObject, or the cast throws.
                var instance = (IApiObject)typeof(T).CreateInstance();
                // This assignment links the record to its database. Save Record and the API Delete
                // Record act only through record.Session.
                instance.Session = session;

                Result.Set(context, instance);
            }
        }
    }
}
