using System;
using System.Linq;

namespace QuabeRa.Utils.Extensions
{
    /// <summary>
    /// Extensions on types
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Whether a type is, derives from or implements another type; an open generic type
        /// matches its constructed forms
        /// </summary>
        public static bool InheritsOrImplements(this Type type, Type baseType)
        {
            for (Type current = type; current != null; current = current.BaseType)
            {
                if (Matches(current, baseType) || current.GetInterfaces().Any(i => Matches(i, baseType)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The type's attribute of this kind, inherited ones included, or null
        /// </summary>
        public static T GetAttribute<T>(this Type type) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(type, typeof(T));
        }

        /// <summary>
        /// A new instance of the type, made by its parameterless constructor
        /// </summary>
        public static object CreateInstance(this Type type)
        {
            return Activator.CreateInstance(type);
        }

        private static bool Matches(Type type, Type baseType)
        {
            return type == baseType || (baseType.IsGenericTypeDefinition && type.IsGenericType && type.GetGenericTypeDefinition() == baseType);
        }
    }
}
