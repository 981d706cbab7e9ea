// Stand-in for DevExpress WinForms: a layout item holding one control, with its caption shown beside it when
// TextVisible.
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;

        public LayoutControlItem()
        {
            Label = new Label();
            Label.AutoEllipsis = true;
            Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }

        internal Label Label { get; private set; }

        /// <summary>
        /// The control's own height when it was placed, used while the item sets no Height.
        /// </summary>
        internal int NaturalHeight { get; private set; }

        [System.ComponentModel.Browsable(false)]
        public Control Control
        {
            get { return control; }
            set
            {
                LayoutControl owner = Owner;
                if (control != null && owner != null)
                {
                    owner.Controls.Remove(control);
                }
                control = value;
                NaturalHeight = value == null ? 20 : value.Height;
                if (owner != null)
                {
                    owner.AttachControls(this);
                }
                OnChanged();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Label.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
