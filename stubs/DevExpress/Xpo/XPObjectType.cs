// Stand-in for DevExpress XPO: the class of the rows naming stored object types; the file store names types in
// its own rows, so no member holds one.
namespace DevExpress.Xpo
{
    public sealed class XPObjectType
    {
    }
}
