// Stand-in for DevExpress WinForms: where a point lies on an editor.
using System.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class EditHitInfo
    {
        public EditHitInfo(Point hitPoint, bool isInEdit)
        {
            HitPoint = hitPoint;
            IsInEdit = isInEdit;
        }

        public Point HitPoint { get; private set; }

        public bool IsInEdit { get; private set; }
    }
}
