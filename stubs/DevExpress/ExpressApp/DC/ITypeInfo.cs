// Stand-in for DevExpress XAF: one business type and the attributes the application adds to it.
using System;

namespace DevExpress.ExpressApp.DC
{
    public interface ITypeInfo
    {
        Type Type { get; }

        void AddAttribute(Attribute attribute);
    }
}
