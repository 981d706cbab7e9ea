// Stand-in for DevExpress WinForms: a track bar editor (a TrackBar) whose edit value is the thumb's position, an
// int; a value set before its range is known is kept and the thumb placed as near as the range allows.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ZoomTrackBarControl : TrackBar
    {
        object editValue;
        bool showing;

        public ZoomTrackBarControl()
        {
            AutoSize = false;
            TickStyle = TickStyle.None;
            Properties = new RepositoryItemZoomTrackBar(this);
            ValueChanged += (s, e) =>
            {
                if (!showing)
                {
                    EditValue = Value;
                }
            };
        }

        public RepositoryItemZoomTrackBar Properties { get; private set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                editValue = value;
                if (value is int)
                {
                    showing = true;
                    Value = Math.Max(Minimum, Math.Min(Maximum, (int)value));
                    showing = false;
                }
                if (EditValueChanged != null)
                {
                    EditValueChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
