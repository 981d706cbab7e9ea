/*
 * Writes an Image held in a named property of a record to a file. The format is parsed from the
 * optional Format text and falls back to JPEG. The template factory creates the activity with
 * string as the record type. Record and Property are hidden from the property grid, while Path and
 * Format stay visible. A property holding null writes no file and raises no error.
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
using System.Drawing;


namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Save Picture", ActivityGroupEnum.GroupName.Import)]
    public sealed class InitSavePictureFactory : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            return new SavePicturePropertyActivity<string>();
        }
    }




    [Activity("Save Picture", ActivityGroupEnum.GroupName.Import)]
    [DefaultTypeArgument(typeof(Image))]
    public sealed class SavePicturePropertyActivity<T> : NativeActivity
    {
        public SavePicturePropertyActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [Browsable(false)]
        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        [Browsable(false)]
        [RequiredArgument]
        public InArgument<string> Property { get; set; }
        

        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        public InArgument<string> Format { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            T record = Record.Get(context);
            string propertyName = Property.Get(context);
            string path = Path.Get(context);
            string imageFormat = Format.Get(context);

            // Only null is rejected here. An empty name reaches GetProperty, finds no property and
            // fails with the "not found" message.
            if (propertyName == null)
            {
                throw new Exception("Property Name is empty");
            }

            System.Drawing.Imaging.ImageFormat format = null;
            // A Format that is null or empty selects JPEG.
            if (string.IsNullOrEmpty(imageFormat))
            {
               format = System.Drawing.Imaging.ImageFormat.Jpeg;
            }
            else
            {
                // ImageFormatConverter maps a format name such as "Png" to the matching
                // ImageFormat instance.
                var converter = new System.Drawing.ImageFormatConverter();
                format = (System.Drawing.Imaging.ImageFormat)converter.ConvertFromString(imageFormat);
            }

            PropertyInfo propertyInfo = record.GetType().GetProperty(propertyName);
            if (propertyInfo == null)
            {
                throw new Exception($"{propertyName} not found");
            }

            // The cast throws InvalidCastException when the property holds something that is not
            // an Image.
            var image = (Image)propertyInfo.GetValue(record, null);
            if (image != null)
            {
                // The file is written in the chosen format, whatever extension the path has.
                image.Save(path, format);
            }
        }
    }
}
