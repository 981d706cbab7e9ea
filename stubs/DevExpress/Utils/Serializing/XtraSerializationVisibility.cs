// Stand-in for DevExpress serializing: how a property is written: not at all, as a value, as the properties of
// its value (Content, Reference) or as a list of items (Collection).
using System;

namespace DevExpress.Utils.Serializing
{
    public enum XtraSerializationVisibility
    {
        Hidden,
        Visible,
        Content,
        Collection,
        Reference
    }

    [Flags]
    public enum XtraSerializationFlags
    {
        None = 0,
        DefaultValue = 1,
        UseAssign = 2
    }
}
