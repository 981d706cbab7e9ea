// Stand-in for DevExpress serializing: one written property: its name, type and value, or (IsKey) the written
// properties or items of its value.
using System;

namespace DevExpress.Utils.Serializing
{
    public class XtraPropertyInfo
    {
        public XtraPropertyInfo(string name, Type propertyType, object value) : this(name, propertyType, value, false)
        {
        }

        public XtraPropertyInfo(string name, Type propertyType, object value, bool isKey)
        {
            Name = name;
            PropertyType = propertyType;
            Value = value;
            IsKey = isKey;
            ChildProperties = new XtraPropertyInfoCollection();
        }

        public string Name { get; set; }

        public Type PropertyType { get; set; }

        public object Value { get; set; }

        public bool IsKey { get; set; }

        public bool IsNull
        {
            get { return !IsKey && Value == null; }
        }

        public XtraPropertyInfoCollection ChildProperties { get; private set; }

        public bool HasChildren
        {
            get { return ChildProperties.Count > 0; }
        }
    }
}
