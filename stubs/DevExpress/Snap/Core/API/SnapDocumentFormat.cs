// Stand-in for DevExpress Snap: the format of Snap documents (.snx).
namespace DevExpress.Snap.Core.API
{
    public enum SnapDocumentFormat
    {
        Snap
    }
}
