// Stand-in for DevExpress WinForms: a number editor (a NumericUpDown) whose edit value is a number; its text is
// the number shown.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : BaseEdit
    {
        readonly NumericUpDown box = new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue };
        bool showing;

        public SpinEdit()
        {
            box.Dock = DockStyle.Fill;
            box.ValueChanged += (s, e) =>
            {
                if (!showing)
                {
                    SetValueFromUser(box.Value);
                }
            };
            ForwardKeys(box);
            Controls.Add(box);
            Size = new Size(100, box.PreferredHeight);
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();

        public override string Text
        {
            get { return box.Text; }
            set { EditValue = value; }
        }

        protected override void ShowEditValue(object value)
        {
            showing = true;
            box.Value = Convert.ToDecimal(value ?? 0);
            showing = false;
        }
    }
}
