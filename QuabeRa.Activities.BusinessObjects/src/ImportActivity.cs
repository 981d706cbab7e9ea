/*
 * Imports the rows of a file into a new RecordCollection<T> by way of a stored import template
 * identified by its Guid. The template is loaded from the workflow's object space. An ImportHelper
 * is built for the template's class type on the same session, and each row of the file content
 * becomes one object added to the collection. The collection is returned as Result, and nothing is
 * committed here.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Import.BusinessObjects;
using QuabeRa.Utils.Extensions;
using System.IO;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Import Csv File", ActivityGroupEnum.GroupName.Import)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class ImportActivity<T> : ObjectSpaceActivity<Common.BusinessObjects.RecordCollection<T>> where T : class
    {
        public ImportActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<string> Template { get; set; }
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            var templateName = Template.Get(context);
            var path = Path.Get(context);


            Guid templateGuid;
            // The Template argument must be Guid text. Any other value skips the whole import
            // without an error and leaves Result unset.
            if (Guid.TryParse(templateName, out templateGuid))
            {
                var objectSpace = GetObjectSpace(context);
                var session = objectSpace.GetSession();

                // Looks the template up by its Oid key in the same object space whose session the
                // helper and collection share.
                var template = objectSpace.FindObject<ImportTemplateObject>(new DevExpress.Data.Filtering.BinaryOperator("Oid", templateGuid));
                if (template == null)
                {
                    throw new Exception("Import template not found");
                }
                // Type.GetType resolves the template's stored class name; the helper creates
                // objects of that type in this session.
                var import = new QuabeRa.Import.ViewModels.ImportHelper(Type.GetType(template.ClassType), session);
                var collection = new Common.BusinessObjects.RecordCollection<T>(session, false);
                import.FilePath = path;
                import.SetTemplate(template);
                var data = import.GetFileContent();

                // Calls CreateObject once for each row index from 0 to Count - 1. The cast to T
                // throws InvalidCastException when the template's class is not a T.
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    var newObject = import.CreateObject(i);
                    collection.Add((T)newObject);
                }

                // The template itself is saved only when its UpdateRecords flag is set.
                if (template.UpdateRecords)
                {
                    template.Save();
                }

                Result.Set(context, collection);
            }            
        }
    }
}
