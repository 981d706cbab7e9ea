// Stand-in for DevExpress WinForms: a bar button that toggles its checked state when clicked.
namespace DevExpress.XtraBars
{
    public class BarCheckItem : BarItem
    {
        bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                OnChanged();
                if (CheckedChanged != null)
                {
                    CheckedChanged(this, new ItemClickEventArgs(this, null));
                }
            }
        }

        public event ItemClickEventHandler CheckedChanged;

        internal override void OnClick(BarItemLink link)
        {
            if (Enabled)
            {
                Checked = !Checked;
            }
            base.OnClick(link);
        }
    }
}
