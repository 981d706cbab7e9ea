// Stand-in for DevExpress XPO: one stored member or association of a persistent class, and its text form in the file.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
    /// <summary>
    /// Text forms: invariant culture; enums by name; DateTime round-trip ("o"); Guid "D"; byte[] base64;
    /// Type by assembly-qualified name; a reference as the key of the object; a [ValueConverter] member
    /// through its converter's storage type (an Image without one through ImageValueConverter); anything else
    /// through its TypeConverter's invariant string.
    /// </summary>
    public class XPMemberInfo
    {
        private readonly MemberInfo member;
        private XPMemberInfo associated;

        internal XPMemberInfo(XPClassInfo owner, MemberInfo member, bool isCollection)
        {
            Owner = owner;
            this.member = member;
            var property = member as PropertyInfo;
            MemberType = property != null ? property.PropertyType : ((FieldInfo)member).FieldType;
            var persistent = (PersistentAttribute)member.GetCustomAttributes(typeof(PersistentAttribute), true).FirstOrDefault();
            // Name takes the [Persistent] store name here, unlike XPO, where Name stays the member
            // name in code and MappingField holds the store name.
            Name = persistent != null && !string.IsNullOrEmpty(persistent.MapTo) ? persistent.MapTo : member.Name;
            var key = (KeyAttribute)member.GetCustomAttributes(typeof(KeyAttribute), true).FirstOrDefault();
            IsKey = key != null;
            IsAutoGenerate = key != null && key.AutoGenerate;
            var association = (AssociationAttribute)member.GetCustomAttributes(typeof(AssociationAttribute), true).FirstOrDefault();
            AssociationName = association != null ? association.Name : null;
            IsAggregated = member.IsDefined(typeof(AggregatedAttribute), true);
            IsAssociationList = isCollection;
            IsReadOnly = property != null && property.GetSetMethod(true) == null;
            var converter = (ValueConverterAttribute)member.GetCustomAttributes(typeof(ValueConverterAttribute), true).FirstOrDefault();
            Converter = converter != null ? converter.Converter : (typeof(Image).IsAssignableFrom(MemberType) ? new ImageValueConverter() : null);
            if (isCollection)
            {
                CollectionElementType = association != null && association.ElementType != null
                    ? association.ElementType
                    : (MemberType.IsGenericType ? MemberType.GetGenericArguments()[0] : typeof(object));
            }
        }

        public XPClassInfo Owner { get; private set; }

        /// <summary>The name in the store (the [Persistent] name when one is given).</summary>
        public string Name { get; private set; }

        /// <summary>The name of the property or field in code.</summary>
        public string MemberName
        {
            get { return member.Name; }
        }

        public Type MemberType { get; private set; }

        /// <summary>Declaring class and member name: orders the two ends of a many-to-many association.</summary>
        internal string Identity
        {
            get { return member.DeclaringType.FullName + "." + member.Name; }
        }

        public Type StorageType
        {
            get { return Converter != null ? Converter.StorageType : MemberType; }
        }

        public ValueConverter Converter { get; private set; }

        public bool IsKey { get; private set; }

        public bool IsAutoGenerate { get; private set; }

        public bool IsReadOnly { get; private set; }

        public bool IsAggregated { get; private set; }

        public string AssociationName { get; private set; }

        public bool IsAssociation
        {
            get { return AssociationName != null; }
        }

        public bool IsAssociationList { get; private set; }

        public bool IsCollection
        {
            get { return IsAssociationList; }
        }

        public bool IsPublic
        {
            get { return member is FieldInfo ? ((FieldInfo)member).IsPublic : ((PropertyInfo)member).GetGetMethod() != null; }
        }

        public Attribute[] Attributes
        {
            get { return member.GetCustomAttributes(true).Cast<Attribute>().ToArray(); }
        }

        public Type CollectionElementType { get; private set; }

        public bool IsPersistent
        {
            get { return !IsAssociationList; }
        }

        public bool IsReference
        {
            get { return !IsAssociationList && XPClassInfo.IsPersistentType(MemberType); }
        }

        /// <summary>True for a collection whose partner is a collection too (links in the store).</summary>
        public bool IsManyToMany
        {
            get { return IsAssociationList && GetAssociatedMember() != null && GetAssociatedMember().IsAssociationList; }
        }

        /// <summary>The other end of the association: the member of the other class with the same association name.</summary>
        public XPMemberInfo GetAssociatedMember()
        {
            if (associated == null && IsAssociation)
            {
                var other = XPClassInfo.Get(IsAssociationList ? CollectionElementType : MemberType);
                associated = other.PersistentProperties.Concat(other.CollectionProperties)
                    .FirstOrDefault(m => m.AssociationName == AssociationName && m != this);
            }

            return associated;
        }

        public object GetValue(object target)
        {
            var property = member as PropertyInfo;
            return property != null ? property.GetValue(target, null) : ((FieldInfo)member).GetValue(target);
        }

        public void SetValue(object target, object value)
        {
            var property = member as PropertyInfo;
            if (property != null)
            {
                property.GetSetMethod(true).Invoke(target, new[] { value });
            }
            else
            {
                ((FieldInfo)member).SetValue(target, value);
            }
        }

        internal bool IsStorable
        {
            get
            {
                if (Converter != null || IsReference)
                {
                    return true;
                }

                var type = Nullable.GetUnderlyingType(MemberType) ?? MemberType;
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                    || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(byte[]) || type == typeof(Type))
                {
                    return true;
                }

                var converter = TypeDescriptor.GetConverter(type);
                return converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)) && converter.GetType() != typeof(TypeConverter);
            }
        }

        /// <summary>The text the file keeps for a member value; null for a null value.</summary>
        internal string ToText(object value)
        {
            if (Converter != null)
            {
                value = Converter.ConvertToStorageType(value);
            }

            var persistent = value as PersistentBase;
            if (persistent != null)
            {
                return persistent.IsDeleted ? null : Format(persistent.ClassInfo.KeyProperty.GetValue(persistent));
            }

            return Format(value);
        }

        /// <summary>The invariant text of a value; null for a null value.</summary>
        internal static string Format(object value)
        {
            if (value == null)
            {
                return null;
            }

            if (value is string) return (string)value;
            if (value is DateTime) return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            if (value is Guid) return ((Guid)value).ToString("D");
            if (value is byte[]) return Convert.ToBase64String((byte[])value);
            if (value is Type) return ((Type)value).AssemblyQualifiedName;
            if (value is Enum) return value.ToString();
            if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float) return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is TimeSpan) return ((TimeSpan)value).ToString("c", CultureInfo.InvariantCulture);
            if (value is IConvertible) return Convert.ToString(value, CultureInfo.InvariantCulture);
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        /// <summary>Reads the text back into the member's type; references are resolved in the session.</summary>
        internal object FromText(string text, Session session)
        {
            if (text == null)
            {
                return null;
            }

            if (IsReference)
            {
                return session.GetObjectByKey(MemberType, text);
            }

            object value = Parse(StorageType, text);
            return Converter != null ? Converter.ConvertFromStorageType(value) : value;
        }

        internal static object Parse(Type type, string text)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string)) return text;
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(Guid)) return Guid.Parse(text);
            if (type == typeof(byte[])) return Convert.FromBase64String(text);
            if (type == typeof(Type)) return Type.GetType(text, false) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(text.Split(',')[0])).FirstOrDefault(t => t != null);
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            if (typeof(IConvertible).IsAssignableFrom(type)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }
    }
}
