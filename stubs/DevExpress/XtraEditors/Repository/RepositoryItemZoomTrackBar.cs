// Stand-in for DevExpress WinForms: the settings of a track bar editor: its range (the track bar's own); the
// middle and the thumb's style are stored values.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        readonly TrackBar bar;

        internal RepositoryItemZoomTrackBar(TrackBar bar)
        {
            this.bar = bar;
        }

        public int Minimum
        {
            get => bar.Minimum;
            set => bar.Minimum = value;
        }

        public int Maximum
        {
            get => bar.Maximum;
            set => bar.Maximum = value;
        }

        public int Middle { get; set; }

        public ScrollThumbStyle ScrollThumbStyle { get; set; }
    }

    public enum ScrollThumbStyle
    {
        Default,
        ArrowDownRight
    }
}
