/*
 * Reads a public property named at run time from a record by reflection and returns its value as
 * the activity's result. Record and Property are hidden from the property grid yet still required.
 * The factory class places a string, string instance in the designer.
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
    [Activity("Get Property Value", ActivityGroupEnum.GroupName.API)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class GetApiPropertyActivity<T, TResult> : NativeActivity<TResult>
    {
        [RequiredArgument]
        [Browsable(false)]
        public InArgument<T> Record { get; set; }
        [RequiredArgument]
        [Browsable(false)]
        public InArgument<string> Property { get; set; }

        public GetApiPropertyActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var instance = Record.Get(context);
            var property = Property.Get(context);

            // Only a null name is rejected at this point. Any other name goes on to the reflection
            // lookup.
            if (property == null)
                throw new Exception("Property Name is empty");

            // The lookup uses the record's runtime type, so properties declared only on a subclass
            // are found. Names are case-sensitive, and a null record fails here at GetType.
            PropertyInfo prop = instance.GetType().GetProperty(property);

            if (prop == null)
                throw new Exception($"{property} not found");

            // The value is passed on as object with no conversion, unlike Set Property Value,
            // which converts with Convert.ChangeType. The value's type must therefore fit TResult.
            Result.Set(context, prop.GetValue(instance, null));
        }
    }

    [Activity("Get Property Value", ActivityGroupEnum.GroupName.API)]
    public sealed class InitGetApiPropertyFactory : IActivityTemplateFactory
    {
        /// <summary>
        /// The designer creates the activity with string as both the record type and the result
        /// type.
        /// </summary>
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new GetApiPropertyActivity<string, string>();
        }
    }
}
