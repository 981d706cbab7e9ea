/*
 * Opens a file stored in a record's FileData property with the program the shell links to its
 * type. The property is found by name through reflection. Its contents are written to a new
 * temporary folder, and the written copy is started as a process. A null property value or empty
 * file data does nothing.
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

using DevExpress.ExpressApp.Utils;
using System.IO;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using System.Diagnostics;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Open File", ActivityGroupEnum.GroupName.Utilities)]
    public sealed class InitOpenFilePropertyFactory : IActivityTemplateFactory
    {
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new OpenFilePropertyActivity<string>();
        }
    }

    [Activity("Open File", ActivityGroupEnum.GroupName.Utilities)]
    public sealed class OpenFilePropertyActivity<T> : NativeActivity
    {
        public OpenFilePropertyActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        [RequiredArgument]
        public InArgument<T> Record { get; set; }
        [RequiredArgument]
        public InArgument<string> Property { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            var record = Record.Get(context);
            var fileProperty = Property.Get(context);
            // The value is cast to FileData, so a property holding another type throws
            // InvalidCastException.
            var fileData = (FileData)record.GetType().GetProperty(fileProperty).GetValue(record, null);
            if (fileData != null)
            {
                Open(fileData);
            }
        }
        private void Open(IFileData fileData)
        {
            Guard.ArgumentNotNull(fileData, "fileData");
            if (!FileDataHelper.IsFileDataEmpty(fileData))
            {
                // Each call gets its own folder named by a new GUID, so the stored file name can
                // be kept without colliding with earlier copies; only its name part is used, so
                // the copy stays in that folder.
                string tempDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("B"));
                try
                {
                    Directory.CreateDirectory(tempDirectory);
                }
                catch
                {
                    // On failure the path is written to the trace, and the same exception is
                    // rethrown with its stack intact.
                    Tracing.Tracer.LogValue("tempDirectory", tempDirectory);
                    throw;
                }
                string tempFileName = Path.Combine(tempDirectory, Path.GetFileName(fileData.FileName));
                try
                {
                    // CreateNew would throw if the file existed, which the fresh folder prevents.
                    // The using block closes the stream before the process starts, so the file it
                    // opens is complete and not locked.
                    using (var stream = new FileStream(tempFileName, FileMode.CreateNew))
                    {
                        fileData.SaveToStream(stream);
                    }
                    // With one argument, Process.Start on .NET Framework uses shell execute. The
                    // file opens in its associated program, and this call does not wait for that
                    // program.
                    Process.Start(tempFileName);
                }
                catch
                {
                    Tracing.Tracer.LogValue("tempFileName", tempFileName);
                    throw;
                }
            }
        }

    }

}
