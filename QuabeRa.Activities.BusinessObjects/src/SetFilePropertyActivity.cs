/*
 * Loads a file from disk into a record's FileData property. When the property is null, a FileData
 * is first created in the workflow's object space. The file must exist, and its bytes, short name
 * and full path are handed to FileDataHelper. The record is changed in place, and this method
 * performs no commit.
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
using System.Diagnostics;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using System.IO;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Set File from Path",ActivityGroupEnum.GroupName.Utilities)]
    public sealed class InitSetFilePropertyFactory : IActivityTemplateFactory
    {
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new SetFilePropertyActivity<string>();
        }
    }

    [Activity("Set File from Path", ActivityGroupEnum.GroupName.Utilities)]
    public sealed class SetFilePropertyActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        public SetFilePropertyActivity()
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
            var filePath = Path.Get(context);
            var objSpace = GetObjectSpace(context);
            // The existence check runs before the property is read, so a missing file fails
            // without touching the record.
            if (!System.IO.File.Exists(filePath)) throw new Exception("File not found");
            var fileData = (FileData)record.GetType().GetProperty(fileProperty).GetValue(record, null);
            FileInfo selectedFile = new FileInfo(filePath);
            if (fileData == null)
            {
                fileData = objSpace.CreateObject<FileData>();
                // The new object has to be assigned back through the setter, or the loaded data
                // would sit in an object the record does not reference.
                record.GetType().GetProperty(fileProperty).SetValue(record, fileData);
            }

            // FileShare.ReadWrite lets the file be read while another program has it open for
            // writing.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Load the file to the FileData property.
                FileDataHelper.LoadFromStream(fileData, selectedFile.Name, fs, selectedFile.FullName);
            }
        }

    }

}
