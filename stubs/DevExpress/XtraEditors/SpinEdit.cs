// Stand-in for DevExpress WinForms: a number editor (a NumericUpDown) whose edit value is a number; its text is
// the number shown, in its display format unless the mask is used as the display format.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : BaseEdit
    {
        /// <summary>
        /// The range is fixed to the int range; DevExpress reads it from MinValue and MaxValue of
        /// RepositoryItemSpinEdit, where both at zero mean no limit.
        /// </summary>
        readonly NumberBox box = new NumberBox { Minimum = int.MinValue, Maximum = int.MaxValue };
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

        /// <summary>
        /// Typed as button editor settings; DevExpress's SpinEdit exposes RepositoryItemSpinEdit
        /// here.
        /// </summary>
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        protected override void OnPropertiesChanged()
        {
            box.Format = Properties.Mask.UseMaskAsDisplayFormat || Properties.DisplayFormat.FormatType == FormatType.None ? null : Properties.DisplayFormat.FormatString;
        }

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

        class NumberBox : NumericUpDown
        {
            string format;

            internal string Format
            {
                set
                {
                    format = value;
                    UpdateEditText();
                }
            }

            protected override void UpdateEditText()
            {
                string text = string.IsNullOrEmpty(format) ? null : Value.ToString(format, CultureInfo.CurrentCulture);
                if (text == null)
                {
                    base.UpdateEditText();
                }
                else if (text != Text)
                {
                    ChangingText = true;
                    Text = text;
                }
            }

            protected override void ValidateEditText()
            {
                decimal value;
                if (!string.IsNullOrEmpty(format) && decimal.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out value))
                {
                    UserEdit = false;
                    Value = Math.Min(Math.Max(value, Minimum), Maximum);
                }
                base.ValidateEditText();
            }
        }
    }
}
