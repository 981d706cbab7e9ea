// Stand-in for DevExpress WinForms: a combo box editor over a ComboBox filled with its settings' items; its edit
// value is the chosen item (an image combo item's value), or the text typed where typing is allowed; a text set
// chooses the item shown by it.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : BaseEdit
    {
        readonly ComboBox box = new ComboBox { Dock = DockStyle.Fill };
        bool showing;

        public ComboBoxEdit()
        {
            box.SelectedIndexChanged += (s, e) => TakeValue();
            box.TextUpdate += (s, e) => TakeValue();
            ForwardKeys(box);
            Controls.Add(box);
            Size = new Size(100, box.PreferredHeight);
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        /// <summary>
        /// The selected item can only be read here. DevExpress's ComboBoxEdit also lets it be set.
        /// </summary>
        public object SelectedItem
        {
            get { return box.SelectedItem; }
        }

        public override string Text
        {
            get { return box.Text; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        protected override void OnPropertiesChanged()
        {
            box.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard && !Properties.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            box.Items.Clear();
            box.Items.AddRange(Properties.Items.ToArray());
            ShowEditValue(EditValue);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (box.Items.Count != Properties.Items.Count)
            {
                OnPropertiesChanged();
            }
            base.OnLayout(levent);
        }

        static object ValueOf(object item)
        {
            ImageComboBoxItem imageItem = item as ImageComboBoxItem;
            return imageItem != null ? imageItem.Value : item;
        }

        void TakeValue()
        {
            if (!showing)
            {
                SetValueFromUser(box.SelectedItem != null ? ValueOf(box.SelectedItem) : box.Text);
            }
        }

        protected override void ShowEditValue(object value)
        {
            showing = true;
            object item = Properties.Items.FirstOrDefault(i => Equals(ValueOf(i), value)) ?? Properties.Items.FirstOrDefault(i => value is string && i.ToString() == (string)value);
            if (item != null && !box.Items.Contains(item))
            {
                box.Items.Add(item);
            }
            box.SelectedItem = item;
            // A value that matches no item shows as text only in the typing style. Otherwise the
            // box stays blank, though DevExpress's combo box shows the text of any edit value.
            if (item == null && box.DropDownStyle == ComboBoxStyle.DropDown)
            {
                box.Text = Convert.ToString(value);
            }
            showing = false;
        }
    }
}
