/*
 * Sets a public property named at run time on a record by reflection. The value is converted to
 * the property's type before it is assigned. Value and name are checked before the lookup. The
 * factory class places a string, string instance in the designer.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.ComponentModel;
using System.Reflection;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.DB;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Core.Interfaces;
using QuabeRa.Core.Providers;
using QuabeRa.Data;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Set Property Value", ActivityGroupEnum.GroupName.API)]
    public sealed class SetApiPropertyActivity<T, TProperty> : NativeActivity
    {
        [RequiredArgument]
        public InArgument<T> Record { get; set; }
        [RequiredArgument]
        public InArgument<string> Property { get; set; }
        [RequiredArgument]
        public InArgument<TProperty> Value { get; set; }

        public SetApiPropertyActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var instance = Record.Get(context);
            var value = Value.Get(context);
            var property = Property.Get(context);

            // The value is checked before the name, so a call with both null reports the value
            // message. A property can't be set to null through this activity.
            if (value == null)
                throw new Exception("Set property value is empty");

            if (property == null)
                throw new Exception("Property Name is empty");

            // The lookup uses the record's runtime type and is case-sensitive. A null record fails
            // here at GetType.
            PropertyInfo prop = instance.GetType().GetProperty(property);

            if (prop == null)
                throw new Exception($"{property} not found");

            // Convert.ChangeType returns a value that already has the property's type. Otherwise
            // the value needs IConvertible: for example, Value "42" set on an int property stores
            // 42, while "abc" throws FormatException.
            prop.SetValue(instance, Convert.ChangeType(value, prop.PropertyType));
        }
    }

    [Activity("Set Property Value", ActivityGroupEnum.GroupName.API)]
    public sealed class InitSetApiPropertyFactory : IActivityTemplateFactory
    {
        /// <summary>
        /// The designer creates the activity with string as both the record type and the value
        /// type.
        /// </summary>
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new SetApiPropertyActivity<string, string>();
        }
    }
}
