// Stand-in for DevExpress XAF: one business type, its key member and the attributes the application adds to it.
using System;

namespace DevExpress.ExpressApp.DC
{
    public interface ITypeInfo
    {
        Type Type { get; }

        IMemberInfo KeyMember { get; }

        T FindAttribute<T>() where T : Attribute;

        void AddAttribute(Attribute attribute);
    }
}
