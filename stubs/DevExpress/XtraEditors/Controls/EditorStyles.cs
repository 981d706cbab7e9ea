// Stand-in for DevExpress WinForms: how a drop-down editor takes text and opens its list; the camera item of the
// picture menu; the look of a date editor's calendar (stored values).
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public enum ShowDropDown
    {
        SingleClick,
        DoubleClick,
        Never
    }

    public enum CameraMenuItemVisibility
    {
        Auto,
        Always,
        Never
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum CalendarView
    {
        Default,
        Classic,
        TouchUI
    }
}
