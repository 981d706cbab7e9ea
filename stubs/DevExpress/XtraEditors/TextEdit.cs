// Stand-in for DevExpress WinForms: a single-line text editor wrapping a TextBox.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        bool showing;

        public TextEdit()
        {
            TextBox = new TextBoxMaskBox();
            TextBox.Dock = DockStyle.Fill;
            TextBox.TextChanged += (s, e) =>
            {
                if (!showing)
                {
                    SetValueFromUser(TextBox.Text);
                    OnTextChanged(EventArgs.Empty);
                }
            };
            ForwardKeys(TextBox);
            Controls.Add(TextBox);
            Size = new Size(100, TextBox.PreferredHeight);
        }

        protected TextBox TextBox { get; private set; }

        public TextBoxMaskBox MaskBox
        {
            get { return (TextBoxMaskBox)TextBox; }
        }

        /// <summary>
        /// Returns the editor itself; DevExpress's ViewInfo is a separate TextEditViewInfo object.
        /// </summary>
        public TextEdit ViewInfo
        {
            get { return this; }
        }

        public AppearanceObject Appearance
        {
            get { return Properties.Appearance; }
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        /// <summary>
        /// Only ReadOnly and the foreground colour reach the text box; DevExpress also applies the
        /// other appearance settings, such as font and back colour.
        /// </summary>
        protected override void OnPropertiesChanged()
        {
            TextBox.ReadOnly = Properties.ReadOnly;
            TextBox.ForeColor = Properties.Appearance.ForeColor.IsEmpty ? SystemColors.WindowText : Properties.Appearance.ForeColor;
        }

        public override string Text
        {
            get { return TextBox == null ? base.Text : TextBox.Text; }
            set { EditValue = value; }
        }

        protected override void ShowEditValue(object value)
        {
            showing = true;
            try
            {
                TextBox.Text = value == null ? string.Empty : Convert.ToString(value);
            }
            finally
            {
                showing = false;
            }
        }
    }
}
