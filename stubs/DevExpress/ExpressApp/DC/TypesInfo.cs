// Stand-in for DevExpress XAF: the registered business types, found by full name or type, each with the
// attributes added to it (found before the type's own) and its key: the property marked [Key].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo;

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

            public IMemberInfo KeyMember
            {
                get
                {
                    PropertyInfo key = Type.GetProperties().FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute), true));
                    return key == null ? null : new MemberInfo(key);
                }
            }

            public void AddAttribute(Attribute attribute)
            {
                attributes.Add(attribute);
            }

            public T FindAttribute<T>() where T : Attribute
            {
                return attributes.OfType<T>().LastOrDefault() ?? (T)Attribute.GetCustomAttribute(Type, typeof(T));
            }
        }

        private class MemberInfo : IMemberInfo
        {
            private readonly PropertyInfo property;

            public MemberInfo(PropertyInfo property)
            {
                this.property = property;
            }

            public string Name
            {
                get { return property.Name; }
            }

            public Type MemberType
            {
                get { return property.PropertyType; }
            }

            public object GetValue(object obj)
            {
                return property.GetValue(obj);
            }
        }
    }
}
