// Stand-in for DevExpress serializing: a property and its serialization mark (null when unmarked).
using System.ComponentModel;

namespace DevExpress.Utils.Serializing.Helpers
{
    public class SerializablePropertyDescriptorPair
    {
        public SerializablePropertyDescriptorPair(PropertyDescriptor property, XtraSerializableProperty attribute)
        {
            Property = property;
            Attribute = attribute;
        }

        public PropertyDescriptor Property { get; private set; }

        public XtraSerializableProperty Attribute { get; private set; }
    }
}
