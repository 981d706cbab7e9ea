// Stand-in for DevExpress WinForms: a bar item listing the registered skins; choosing one sets the
// application's skin (UserLookAndFeel.Default.SkinName).
namespace DevExpress.XtraBars
{
    public class SkinRibbonGalleryBarItem : BarItem
    {
    }
}
