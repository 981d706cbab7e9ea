// Stand-in for DevExpress WinForms: how an image is fitted into its place (Squeeze: shrunk to fit when larger).
namespace DevExpress.Utils.Drawing
{
    public enum ImageLayoutMode
    {
        Default,
        Squeeze
    }
}
