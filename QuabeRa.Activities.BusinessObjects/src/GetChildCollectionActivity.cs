/*
 * Returns a child collection of a parent object, wrapped in a RecordCollection<TChild> so other
 * activities can work on it. The collection property is named at run time and found on the
 * parent's runtime type by reflection. Its value is cast to XPCollection<TChild> and wrapped. The
 * factory class places a string, string instance in the designer.
 */
using System.Activities;
using System.ComponentModel;
using DevExpress.ExpressApp;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Activities.Common.BusinessObjects;
using QuabeRa.Utils.Extensions;
using System.Activities.Presentation;
using DevExpress.Xpo;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Get Child Collection", ActivityGroupEnum.GroupName.API)]
    public sealed class GetChildCollectionActivity<T, TChild> : NativeActivity<RecordCollection<TChild>>
    {
        [RequiredArgument]
        public InArgument<T> Parent { get; set; }
        [RequiredArgument]
        public InArgument<string> Collection { get; set; }

        public GetChildCollectionActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var parent = Parent.Get(context);
            var collectionName = Collection.Get(context);

            // The name is case-sensitive and must be a public property of the parent's runtime
            // type. A null parent fails here at GetType.
            var property = parent.GetType().GetProperty(collectionName);
            if (property == null)
            {
                throw new System.Exception($"{collectionName} not found");
            }
            // The property's value must be an XPCollection<TChild>, or the cast below throws
            // InvalidCastException.
            var collection = property.GetValue(parent, null);
            // A null collection value leaves Result unset.
            if (collection != null)
            {
                var records = new RecordCollection<TChild>((XPCollection<TChild>)collection);
                // LoadingEnabled is switched off before the result is published, so every later
                // activity receives the wrapper with loading already off.
                records.LoadingEnabled = false;
                Result.Set(context, records);
            }
        }
    }

    [Activity("Get Child Collection", ActivityGroupEnum.GroupName.API)]
    public sealed class InitGetChildCollectionFactory : IActivityTemplateFactory
    {
        /// <summary>
        /// The designer creates the activity with string as both the parent type and the child
        /// type.
        /// </summary>
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new GetChildCollectionActivity<string, string>();
        }
    }
}
