// Stand-in for DevExpress serializing: a set of written properties, found by name.
using System.Collections;

namespace DevExpress.Utils.Serializing
{
    public interface IXtraPropertyCollection : ICollection
    {
        XtraPropertyInfo this[string name] { get; }
    }
}
