// Stand-in for DevExpress WinForms: the view info classes the editor registry names.
namespace DevExpress.XtraEditors.ViewInfo
{
    public class ButtonEditViewInfo
    {
    }

    public class RatingControlViewInfo
    {
    }
}
