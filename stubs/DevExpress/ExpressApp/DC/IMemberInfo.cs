// Stand-in for DevExpress XAF: one member of a business type.
using System;

namespace DevExpress.ExpressApp.DC
{
    public interface IMemberInfo
    {
        string Name { get; }

        Type MemberType { get; }

        object GetValue(object obj);
    }
}
