/*
 * Imports rows from a file using a stored import template and returns one new object per row in a
 * RecordCollection<T>. Template carries the template's Oid as text, and the template is found by
 * that Oid in the workflow's object space. An ImportHelper is built for the template's class type
 * and the TigerObjectSpace session. It receives the file path and the template, then reads the
 * file content and creates one object for each row. The records all share that one session.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.BusinessObjects;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Providers;
using QuabeRa.Import.BusinessObjects;
using QuabeRa.Import.ViewModels;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Import Csv File", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class ImportApiActivity<T> : ObjectSpaceActivity<RecordCollection<T>> where T : class
    {
        [RequiredArgument]
        public InArgument<string> Template { get; set; }
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        public ImportApiActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var template = Template.Get(context);
            var path = Path.Get(context);

            Guid id;
            // Template text that is not a GUID skips the whole import, and Result stays unset
            // without an error.
            if (Guid.TryParse(template, out id))
            {
                var objectSpace = GetObjectSpace(context);
                var session = ((TigerObjectSpace) objectSpace).Session;
                // The Oid must match an ImportTemplateObject. A GUID with no match throws "Import
                // template not found".
                var importTemplate = objectSpace.FindObject<ImportTemplateObject>(new BinaryOperator("Oid", id));
                if (importTemplate == null)
                {
                    throw new Exception("Import template not found");
                }

                // ClassType is resolved with Type.GetType, which returns null when the type name
                // cannot be resolved.
                var importHelper = new ImportHelper(Type.GetType(importTemplate.ClassType), session);
                var records = new RecordCollection<T>(session, false);
                // The path and the template are set on the helper before GetFileContent reads the
                // file.
                importHelper.FilePath = path;
                importHelper.SetTemplate(importTemplate);
                var fileContent = importHelper.GetFileContent();

                // Rows are taken by zero-based index. A file content with 3 rows creates objects
                // for r = 0, 1 and 2, in that order.
                for (var r = 0; r < fileContent.Rows.Count; r++)
                {
                    var obj = importHelper.CreateObject(r);
                    // Each created object is cast to T, so a template whose class is not T throws
                    // InvalidCastException here.
                    records.Add((T)obj);
                }
                Result.Set(context, records);
            }
        }
    }
}
