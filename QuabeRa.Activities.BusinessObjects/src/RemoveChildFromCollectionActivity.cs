/*
 * Removes a child object from a collection property of a parent object, where the property is
 * named at run time. Execute reads the parent, the collection name and the child. It finds the
 * property by reflection and casts its value to XPCollection<TChild> before calling Remove. The
 * factory class places a string, string instance in the designer.
 */
using System.Activities;
using System.Collections.Generic;
using System.Linq;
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
    [Activity("Remove Child from Parent", ActivityGroupEnum.GroupName.API)]
    public sealed class RemoveChildFromCollectionActivity<T, TChild> : NativeActivity
    {
        [RequiredArgument]
        public InArgument<T> Parent { get; set; }
        [RequiredArgument]
        public InArgument<string> Collection { get; set; }
        [RequiredArgument]
        public InArgument<TChild> Child { get; set; }

        public RemoveChildFromCollectionActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var parent = Parent.Get(context);
            var collectionName = Collection.Get(context);
            var child = Child.Get(context);

            // Collection must name a public property of the parent's runtime type and is
            // case-sensitive; an unknown name is reported by name.
            var property = parent.GetType().GetProperty(collectionName);
            if (property == null)
            {
                throw new System.Exception($"{collectionName} not found");
            }
            // If the value is not an XPCollection<TChild>, the cast below throws
            // InvalidCastException.
            var collection = property.GetValue(parent, null);
            // A null collection value or a null child ends the activity with no change and no
            // error.
            if (collection != null)
            {
                if (child != null)
                    ((XPCollection<TChild>)collection).Remove(child);
            }
        }
    }

    [Activity("Remove Child from Parent", ActivityGroupEnum.GroupName.API)]
    public sealed class InitRemoveChildFromCollectionFactory : IActivityTemplateFactory
    {
        /// <summary>
        /// The designer creates the activity with string as both the parent type and the child
        /// type.
        /// </summary>
        public Activity Create(System.Windows.DependencyObject target)
        {
            return new RemoveChildFromCollectionActivity<string, string>();
        }
    }

}
