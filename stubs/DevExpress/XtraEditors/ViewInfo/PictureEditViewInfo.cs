// Stand-in for DevExpress WinForms: the geometry of a picture editor, answering hit tests.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class PictureEditViewInfo
    {
        readonly Control owner;

        public PictureEditViewInfo(Control owner)
        {
            this.owner = owner;
        }

        public EditHitInfo CalcHitInfo(Point point)
        {
            return new EditHitInfo(point, owner.ClientRectangle.Contains(point));
        }
    }
}
