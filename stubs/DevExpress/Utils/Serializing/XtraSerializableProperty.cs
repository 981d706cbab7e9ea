// Stand-in for DevExpress serializing: marks a property for layout serialization: how it is written, whether a
// collection is cleared before its items are restored, and its order.
using System;

namespace DevExpress.Utils.Serializing
{
    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializableProperty : Attribute
    {
        public XtraSerializableProperty() : this(XtraSerializationVisibility.Visible)
        {
        }

        public XtraSerializableProperty(XtraSerializationVisibility visibility) : this(visibility, false)
        {
        }

        public XtraSerializableProperty(XtraSerializationVisibility visibility, bool clearCollection)
        {
            Visibility = visibility;
            ClearCollection = clearCollection;
        }

        public XtraSerializableProperty(XtraSerializationVisibility visibility, XtraSerializationFlags flags) : this(visibility, false)
        {
            Flags = flags;
        }

        public XtraSerializableProperty(int order) : this(XtraSerializationVisibility.Visible)
        {
            Order = order;
        }

        public XtraSerializationVisibility Visibility { get; private set; }

        public bool ClearCollection { get; private set; }

        public XtraSerializationFlags Flags { get; private set; }

        public int Order { get; private set; }
    }
}
