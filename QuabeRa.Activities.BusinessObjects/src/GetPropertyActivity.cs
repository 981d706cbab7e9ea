/*
 * Reads a property of a record by name through reflection. Get Property Value returns the raw
 * value. Get Combo Value treats the value as a displayed caption and maps it to its stored item
 * value, using the form definitions held by the registered ISoftware. Both have designer factories
 * that create the generic activity closed over string for both type arguments. Both stop the
 * workflow when the property name is null or matches no public property.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils;
using QuabeRa.Utils.Extensions;
using QuabeRa.Utils.Interfaces;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data.Interfaces;
using System;

using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Get Property Value",ActivityGroupEnum.GroupName.Utilities)]
    public sealed class InitGetPropertyFactory : IActivityTemplateFactory
    {
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new GetPropertyActivity<string,string>();
        }
    }
    [Activity("Get Property Value", ActivityGroupEnum.GroupName.Utilities)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class GetPropertyActivity<T, TResult> : NativeActivity<TResult>
    {
        public GetPropertyActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        [Browsable(false)]
        [RequiredArgument]
        public InArgument<T> Record { get; set; }
        [Browsable(false)]
        [RequiredArgument]
        public InArgument<string> Property { get; set; }
        
        protected override void Execute(NativeActivityContext context)
        {
            var bo = Record.Get(context);
            var propertyName = Property.Get(context);
            // Only null is rejected here. An empty name passes, finds no property and ends at the
            // not-found exception below.
            if (propertyName == null)
            {
                throw new Exception("Property Name is empty");
            }
            // The lookup uses the runtime type, so properties of a derived class are found even
            // when T is object. The name must match in case exactly.
            PropertyInfo pi = bo.GetType().GetProperty(propertyName);
            if (pi == null)
            {
                throw new Exception(string.Format("{0} not found", propertyName));
            }
            // The value is passed untyped, so it must be assignable to TResult.
            Result.Set(context, pi.GetValue(bo));
        }
    }

    [Activity("Get Combo Value", ActivityGroupEnum.GroupName.Utilities)]
    public sealed class InitGetComboPropertyFactory : IActivityTemplateFactory
    {
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new GetComboPropertyActivity<string, string>();
        }
    }
    [Activity("Get Combo Value", ActivityGroupEnum.GroupName.Utilities)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class GetComboPropertyActivity<T, TResult> : NativeActivity<TResult>
    {
        public GetComboPropertyActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }
        [Browsable(false)]
        [RequiredArgument]
        public InArgument<T> Record { get; set; }
        [Browsable(false)]
        [RequiredArgument]
        public InArgument<string> Property { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            var bo = Record.Get(context);
            var propertyName = Property.Get(context);
            if (propertyName == null)
            {
                throw new Exception("Property Name is empty");
            }
            PropertyInfo pi = bo.GetType().GetProperty(propertyName);
            if (pi == null)
            {
                throw new Exception(string.Format("{0} not found", propertyName));
            }
            // A value that is not a string, or is null or empty, gives an empty result without any
            // form lookup.
            var caption = pi.GetValue(bo) as string;
            if (string.IsNullOrEmpty(caption))
            {
                Result.Set(context, "");
                return;
            }
            var software = TypeRepository.GetItem<ISoftware>().Software;
            var returnValue = "";
            // Form names, with their spaces removed, are compared with the record's class name, so
            // a form named Sales Order matches a class SalesOrder. The comparison is
            // case-sensitive.
            var form = software.Forms.FirstOrDefault(c => c.Name.Replace(" ","") == bo.GetType().Name);
            if (form != null)
            {
                var field = form.Properties.FirstOrDefault(c => c.PropertyName == propertyName);
                if (field != null)
                {
                    var item = field.PropertyItems.FirstOrDefault(c => c.Caption == caption);
                    if (item != null)
                    {
                        returnValue = item.ItemValue;
                    }
                }
            }
            
            // A missing form, field or caption leaves the empty string, so an unknown caption
            // gives an empty result rather than an error.
            Result.Set(context, returnValue);
        }
    }
}
