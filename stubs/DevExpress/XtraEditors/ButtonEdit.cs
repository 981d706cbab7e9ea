// Stand-in for DevExpress WinForms: a text editor with buttons at its right side raising ButtonPressed
// (mouse down) and ButtonClick (click); settings without buttons keep the editor's own.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
            Properties.Buttons.Changed += ButtonsChanged;
            CreateButtons();
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            RepositoryItemButtonEdit item = new RepositoryItemButtonEdit();
            item.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            return item;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Properties.Buttons.Count == 0)
            {
                Properties.Buttons.AddRange(Controls.OfType<Button>().Select(b => (EditorButton)b.Tag).ToArray());
            }
            Properties.Buttons.Changed -= ButtonsChanged;
            Properties.Buttons.Changed += ButtonsChanged;
            CreateButtons();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public event ButtonPressedEventHandler ButtonPressed;

        void ButtonsChanged(object sender, System.EventArgs e)
        {
            CreateButtons();
        }

        void CreateButtons()
        {
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (Controls[i] is Button)
                {
                    Controls[i].Dispose();
                }
            }
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible)
                {
                    continue;
                }
                EditorButton current = editorButton;
                Button button = new Button { Tag = current };
                button.Text = current.DisplayText;
                button.Image = current.Image;
                button.Dock = current.IsLeft ? DockStyle.Left : DockStyle.Right;
                button.Width = 24;
                button.TabStop = false;
                button.Padding = Padding.Empty;
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 1;
                button.Font = new Font(Font.FontFamily, 7f);
                button.MouseDown += (s, e) => RaiseButton(ButtonPressed, current);
                button.Click += (s, e) => OnButtonClick(current);
                Controls.Add(button);
            }
        }

        protected virtual void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Clear)
            {
                EditValue = null;
            }
            button.RaiseClick();
            OnClickButton(new EditorButtonObjectInfoArgs(button));
            RaiseButton(ButtonClick, button);
        }

        protected virtual void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
        }

        void RaiseButton(ButtonPressedEventHandler handler, EditorButton button)
        {
            if (handler != null)
            {
                handler(this, new ButtonPressedEventArgs(button));
            }
        }
    }
}
