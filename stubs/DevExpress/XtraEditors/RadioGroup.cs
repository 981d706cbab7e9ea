// Stand-in for DevExpress WinForms: a radio group editor: a radio button for each item of its settings, side by
// side; its edit value is the checked item's value.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RadioGroup : BaseEdit
    {
        int selectedIndex = -1;

        public RadioGroup()
        {
            Size = new Size(100, 40);
        }

        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

        public event EventHandler SelectedIndexChanged;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemRadioGroup();

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Buttons are rebuilt only when the count of items differs from the count of buttons,
            // so a changed item description or value keeps its old button; DevExpress redraws the
            // items after such changes.
            if (Controls.Count != Properties.Items.Count)
            {
                Controls.Clear();
                foreach (RadioGroupItem item in Properties.Items)
                {
                    RadioButton button = new RadioButton { Text = item.Description, Tag = item.Value, Checked = Equals(item.Value, EditValue) };
                    button.CheckedChanged += (s, e) =>
                    {
                        if (button.Checked)
                        {
                            EditValue = item.Value;
                        }
                    };
                    Controls.Add(button);
                }
            }
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].SetBounds(i * Width / Controls.Count, 0, Width / Controls.Count, Height);
            }
        }

        protected override void ShowEditValue(object value)
        {
            foreach (RadioButton button in Controls)
            {
                button.Checked = Equals(button.Tag, value);
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int index = Properties.Items.FindIndex(i => Equals(i.Value, EditValue));
            if (index != selectedIndex)
            {
                selectedIndex = index;
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
