/*
 * Sets a named property of a record to a workflow value, converting the value to the property's
 * declared type first. The template factory creates the activity with string as both the record
 * type and the value type.
 */
using System;
using System.Activities;
using System.Reflection;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Set Property Value", ActivityGroupEnum.GroupName.Import)]
    public sealed class InitSetPropertyFactory : System.Activities.Presentation.IActivityTemplateFactory
    {
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new SetPropertyActivity<string, string>();
        }
    }



    [Activity("Set Property Value", ActivityGroupEnum.GroupName.Import)]
    public sealed class SetPropertyActivity<T, TProperty> : NativeActivity
    {
        public SetPropertyActivity() : base()
        {
            this.DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [RequiredArgument]
        public InArgument<T> Record { get; set; }

        [RequiredArgument]
        public InArgument<string> Property { get; set; }

        [RequiredArgument]
        public InArgument<TProperty> Value { get; set; }        

        protected override void Execute(NativeActivityContext context)
        {
            T record = Record.Get(context);
            TProperty propertyValue = Value.Get(context);
            string propertyName = Property.Get(context);

            // A null value is rejected before any conversion, so this activity cannot set a
            // property to null.
            if (propertyValue == null)
            {
                throw new Exception("Set property value is empty");
            }

            if (propertyName == null)
            {
                throw new Exception("Property Name is empty");
            }

            // Uses the record's runtime type, so properties of derived classes are found; a null
            // record throws NullReferenceException.
            PropertyInfo propertyInfo = record.GetType().GetProperty(propertyName);
            if (propertyInfo == null)
            {
                throw new Exception($"{propertyName} not found");
            }

            // Convert.ChangeType needs an IConvertible value and uses the current culture. For
            // example, "42" set on an int property becomes 42, while "abc" throws FormatException.
            // A Nullable<int> property makes ChangeType throw InvalidCastException.
            propertyInfo.SetValue(record, Convert.ChangeType(propertyValue, propertyInfo.PropertyType), null);
        }
    }
}
