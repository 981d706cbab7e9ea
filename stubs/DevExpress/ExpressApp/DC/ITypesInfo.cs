// Stand-in for DevExpress XAF: the business types of an application.
using System;

namespace DevExpress.ExpressApp.DC
{
    public interface ITypesInfo
    {
        ITypeInfo FindTypeInfo(string typeName);

        ITypeInfo FindTypeInfo(Type type);

        void RegisterEntity(Type type);
    }
}
