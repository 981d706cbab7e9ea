// Stand-in for DevExpress WinForms pivot grid: the options a pivot grid keeps: whether restoring a layout adds or
// drops fields (stored values), and whether its cell menu offers format rules.
namespace DevExpress.XtraPivotGrid
{
    public class PivotGridOptionsLayout
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
    }

    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; }

        public bool RemoveOldColumns { get; set; }
    }

    public class PivotGridOptionsMenu
    {
        public bool EnableFormatRulesMenu { get; set; }
    }
}
