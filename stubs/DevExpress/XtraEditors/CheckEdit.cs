// Stand-in for DevExpress WinForms: a check box editor whose edit value is its checked state.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box = new CheckBox();

        public CheckEdit()
        {
            box.Dock = DockStyle.Fill;
            box.CheckedChanged += (s, e) => SetValueFromUser(box.Checked);
            ForwardKeys(box);
            Controls.Add(box);
            Size = new Size(75, 20);
            EditValue = false;
        }

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItemCheckEdit item = new RepositoryItemCheckEdit();
            item.CaptionChanged += (s, e) => box.Text = item.Caption;
            return item;
        }

        public bool Checked
        {
            get { return box.Checked; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return box.Text; }
            set { box.Text = value; }
        }

        protected override void ShowEditValue(object value)
        {
            // Only a bool true checks the box here. DevExpress instead matches the value against
            // the settings' ValueChecked, ValueUnchecked and ValueGrayed.
            box.Checked = value is bool && (bool)value;
        }
    }
}
