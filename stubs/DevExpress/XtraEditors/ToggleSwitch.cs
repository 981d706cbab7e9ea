// Stand-in for DevExpress WinForms: an on/off switch (a check box button showing On or Off); its edit value is
// IsOn.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ToggleSwitch : BaseEdit
    {
        readonly CheckBox box = new CheckBox { Dock = DockStyle.Left, Appearance = Appearance.Button, Text = "Off", Width = 60 };

        public ToggleSwitch()
        {
            box.CheckedChanged += (s, e) =>
            {
                // The captions are fixed; DevExpress takes them from Properties.OnText and OffText
                // and hides them when ShowText is false.
                box.Text = box.Checked ? "On" : "Off";
                EditValue = box.Checked;
            };
            ForwardKeys(box);
            Controls.Add(box);
            Size = new Size(100, box.PreferredSize.Height);
        }

        public bool IsOn
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemToggleSwitch();
        }

        protected override void ShowEditValue(object value)
        {
            box.Checked = value is bool && (bool)value;
        }
    }
}
