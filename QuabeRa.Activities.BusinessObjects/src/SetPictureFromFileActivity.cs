/*
 * Loads an image from a file and assigns it by reflection to a named property of a record. The
 * path, the property name and the property's existence are all checked before the file is read, so
 * a bad name fails without touching the file. The template factory creates the activity with
 * string as the record type.
 */
using System;
using System.Activities;
using System.Reflection;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows;
using System.Activities.Presentation;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Set Picture from Path", ActivityGroupEnum.GroupName.Import)]
    public sealed class InitSetPictureFromFileFactory : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            return new SetPictureFromFileActivity<string>();
        }
    }




    [Activity("Set Picture from Path", ActivityGroupEnum.GroupName.Import)]
    public sealed class SetPictureFromFileActivity<T> : NativeActivity
    {
        public SetPictureFromFileActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        [RequiredArgument]
        public InArgument<string> Property { get; set; }

        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            T record = Record.Get(context);
            string propertyName = Property.Get(context);
            string path = Path.Get(context);

            // Only null is rejected, so an empty path gets past this check and fails later in
            // Image.FromFile.
            if (path == null)
            {
                throw new Exception("Path property value is empty");
            }

            if (propertyName == null)
            {
                throw new Exception("Property Name is empty");
            }

            PropertyInfo propertyInfo = record.GetType().GetProperty(propertyName);
            if (propertyInfo == null)
            {
                throw new Exception($"{propertyName} not found");
            }

            // Image.FromFile throws when the file is missing or is not a valid image. The file
            // stays locked for as long as the loaded image is alive.
            var image = System.Drawing.Image.FromFile(path);
            if (image != null)
            {
                try
                {
                    // If the assignment fails, for example because the property type cannot take
                    // an Image or has no setter, the image is disposed so the file lock is
                    // released, and the exception is rethrown. On success the record holds the
                    // image.
                    propertyInfo.SetValue(record, image,null);
                }
                catch
                {
                    image.Dispose();
                    throw;
                }
            }
        }
    }
}
