/*
 * Reports whether a record has a value in a named property. The property is found by reflection on
 * the record's runtime type, and the activity returns true when its value is not null. The factory
 * lets the workflow designer place the generic activity closed over string.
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

using System.Reflection;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Check for File", ActivityGroupEnum.GroupName.Utilities)]
    public sealed class InitCheckForFileFactory : IActivityTemplateFactory
    {
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new CheckForFileActivity<string>();
        }
    }
    [Activity("Check for File", ActivityGroupEnum.GroupName.Utilities)]
    public sealed class CheckForFileActivity<T> : NativeActivity<bool>
    {
        public CheckForFileActivity()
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

            PropertyInfo property = record.GetType().GetProperty(fileProperty);
            if (property == null)
            {
                // A name that matches no public property, such as a misspelling or a difference in
                // case, stops the workflow with this exception.
                throw new Exception(string.Format("{0} not found", fileProperty));
            }
            // Only null is tested, so a file object that is present but empty still yields true.
            bool isExist = property.GetValue(record) != null;

            Result.Set(context, isExist);
        }
    }
}
