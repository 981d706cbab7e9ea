/*
 * Assigns an Image supplied by the workflow to a named property of a record through reflection.
 * When the image is null, the property is left unchanged and no error is raised.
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
    [Activity("Set Picture from Image", ActivityGroupEnum.GroupName.Import)]
    public sealed class InitSetPictureFromImageFactory : IActivityTemplateFactory
    {
        public Activity Create(DependencyObject target)
        {
            return new SetPictureFromImageActivity<string>();
        }
    }




    [Activity("Set Picture from Image", ActivityGroupEnum.GroupName.Import)]
    public sealed class SetPictureFromImageActivity<T> : NativeActivity
    {
        public SetPictureFromImageActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        [RequiredArgument]
        public InArgument<string> Property { get; set; }

        [RequiredArgument]
        public InArgument<System.Drawing.Image> Image { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            T record = Record.Get(context);
            string propertyName = Property.Get(context);
            var image = Image.Get(context);
            

            // Only null is rejected; an empty name finds no property and fails with the "not
            // found" message.
            if (propertyName == null)
            {
                throw new Exception("Property Name is empty");
            }

            // Lookup uses the record's runtime type, and a null record throws
            // NullReferenceException.
            PropertyInfo propertyInfo = record.GetType().GetProperty(propertyName);
            if (propertyInfo == null)
            {
                throw new Exception($"{propertyName} not found");
            }

            if (image != null)
            {
                // The same image instance is stored, not a copy, so the workflow and the record
                // share it. A property type that cannot take an Image makes SetValue throw.
                propertyInfo.SetValue(record, image,null);
            }
        }
    }
}
