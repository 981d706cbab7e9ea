// Stand-in for DevExpress WinForms: the painters the editor registry names (the stand-in's controls paint
// themselves) and the button a click reached.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Drawing
{
    public class ButtonEditPainter
    {
    }

    public class RatingControlPainter
    {
    }

    public class EditorButtonObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }
}
