// Stand-in for DevExpress WinForms: the settings of a date editor: its mask, the date taken for no value and the
// calendar's looks (stored values).
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public DefaultBoolean CalendarTimeEditing { get; set; }

        public CalendarView CalendarView { get; set; }

        public object NullDate { get; set; }

        public AppearanceObject AppearanceDropDownDisabledDate { get; } = new AppearanceObject();

        public AppearanceObject AppearanceDropDownHeader { get; } = new AppearanceObject();

        public AppearanceObject AppearanceDropDownHeaderHighlight { get; } = new AppearanceObject();

        public AppearanceObject AppearanceDropDownHighlight { get; } = new AppearanceObject();

        public AppearanceObject AppearanceWeekNumber { get; } = new AppearanceObject();
    }
}
