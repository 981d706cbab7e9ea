// Stand-in for DevExpress XAF: the registered business types, found by full name or type, each with the
// attributes added to it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.ExpressApp.DC
{
    public class TypesInfo : ITypesInfo
    {
        private readonly Dictionary<Type, TypeInfo> types = new Dictionary<Type, TypeInfo>();

        public ITypeInfo FindTypeInfo(string typeName)
        {
            return types.Values.FirstOrDefault(t => t.Type.FullName == typeName);
        }

        public ITypeInfo FindTypeInfo(Type type)
        {
            RegisterEntity(type);
            return types[type];
        }

        public void RegisterEntity(Type type)
        {
            if (!types.ContainsKey(type))
            {
                types[type] = new TypeInfo(type);
            }
        }

        private class TypeInfo : ITypeInfo
        {
            private readonly List<Attribute> attributes = new List<Attribute>();

            public TypeInfo(Type type)
            {
                Type = type;
            }

            public Type Type { get; private set; }

            public void AddAttribute(Attribute attribute)
            {
                attributes.Add(attribute);
            }
        }
    }
}
