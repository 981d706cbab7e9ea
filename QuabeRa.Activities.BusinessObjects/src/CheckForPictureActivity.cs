/*
 * Reports whether a named property on a record currently holds a non-null value, looking the
 * property up by reflection on the record's runtime type. The template factory lets the toolbox
 * create the activity with string as the record type.
 */
using System;
using System.Activities;
using System.Reflection;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Check for Picture", ActivityGroupEnum.GroupName.Import)]
    public sealed class InitCheckForImageFactory : System.Activities.Presentation.IActivityTemplateFactory
    {
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new CheckForImageActivity<string>();
        }
    }



    [Activity("Check for Picture", ActivityGroupEnum.GroupName.Import)]
    public sealed class CheckForImageActivity<T> : NativeActivity<bool>
    {
        public CheckForImageActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        [RequiredArgument]
        public InArgument<string> Property { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            T record = Record.Get(context);
            string propertyName = Property.Get(context);

            // Reflection uses the runtime type, so a property declared only on a derived class is
            // still found when T is a base type. A null record throws NullReferenceException here.
            PropertyInfo propertyInfo = record.GetType().GetProperty(propertyName);
            if (propertyInfo == null)
            {
                throw new Exception($"{propertyName} not found");
            }

            // Any non-null value gives true, whatever its type; the value is not checked to be an
            // image.
            var result = propertyInfo.GetValue(record) != null;

            Result.Set(context, result);           
        }
    }
}
