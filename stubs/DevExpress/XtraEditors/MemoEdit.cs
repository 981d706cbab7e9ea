// Stand-in for DevExpress WinForms: a multi-line text editor.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            TextBox.Multiline = true;
            TextBox.ScrollBars = ScrollBars.Vertical;
            TextBox.AcceptsReturn = true;
            Size = new Size(100, 96);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            TextBox.Bounds = ClientRectangle;
        }
    }
}
