// Stand-in for DevExpress XAF WinForms: keeps a control's cursor and puts it back.
using System.Windows.Forms;

namespace DevExpress.ExpressApp.Win.Utils
{
    public class ControlCursorHelper
    {
        readonly Control control;
        readonly Cursor cursor;

        public ControlCursorHelper(Control control)
        {
            this.control = control;
            cursor = control.Cursor;
        }

        public void Restore()
        {
            control.Cursor = cursor;
        }
    }
}
