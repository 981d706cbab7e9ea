/*
 * Writes a file stored in a record's FileData property to a path given by the workflow. The
 * property is found by name through reflection. A null value writes nothing and creates no file at
 * the path.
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

using DevExpress.ExpressApp.Utils;
using System.IO;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using System.Diagnostics;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Save File to Path", ActivityGroupEnum.GroupName.Utilities)]
    public sealed class InitSaveFilePropertyFactory : IActivityTemplateFactory
    {
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new SaveFilePropertyActivity<string>();
        }
    }

    [Activity("Save File to Path", ActivityGroupEnum.GroupName.Utilities)]
    public sealed class SaveFilePropertyActivity<T> : NativeActivity
    {
        public SaveFilePropertyActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        [RequiredArgument]
        public InArgument<T> Record { get; set; }
        [RequiredArgument]
        public InArgument<string> Property { get; set; }
        [RequiredArgument]
        public InArgument<string> Path { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            var record = Record.Get(context);
            var fileProperty = Property.Get(context);
            // Inside this class, Path is the argument, not System.IO.Path, so file-system path
            // helpers would need the full name here.
            var filePath = Path.Get(context);
            // A name with no public property makes GetProperty return null, and the call then
            // throws. A value that is not FileData throws on the cast.
            var fileData = (FileData)record.GetType().GetProperty(fileProperty).GetValue(record, null);
            if (fileData != null)
            {
                Save(filePath, fileData);
            }
        }
        private void Save(string path, IFileData fileData)
        {
            // FileMode.Create replaces an existing file at the path or makes a new one. The folder
            // must already exist, or the constructor throws.
            using (var fileStream = new FileStream(path, FileMode.Create))
            {
                fileData.SaveToStream(fileStream);
            }
        }

    }

}
