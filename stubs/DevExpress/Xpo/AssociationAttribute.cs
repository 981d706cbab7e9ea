// Stand-in for DevExpress XPO: names the association that pairs a reference with a collection (one-to-many) or two collections (many-to-many).
using System;

namespace DevExpress.Xpo
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string name)
        {
            Name = name;
        }

        public AssociationAttribute(string name, Type elementType)
            : this(name)
        {
            ElementType = elementType;
        }

        public string Name { get; private set; }

        public Type ElementType { get; private set; }
    }
}
