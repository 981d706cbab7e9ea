// Stand-in for DevExpress WinForms: how a picture editor sizes its picture.
namespace DevExpress.XtraEditors.Controls
{
    public enum PictureSizeMode
    {
        Clip,
        Zoom,
        Squeeze
    }
}
