// Stand-in for DevExpress WinForms: horizontal alignment of content.
namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Center
    }
}
