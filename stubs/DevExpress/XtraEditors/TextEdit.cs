// Stand-in for DevExpress WinForms: a single-line text editor wrapping a TextBox.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        bool showing;

        public TextEdit()
        {
            TextBox = new TextBox();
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

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        protected override void OnPropertiesChanged()
        {
            TextBox.ReadOnly = Properties.ReadOnly;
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
