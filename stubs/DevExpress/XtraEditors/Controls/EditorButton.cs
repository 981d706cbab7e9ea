// Stand-in for DevExpress WinForms: a button of a button editor.
using System;
using System.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Visible = true;
        }

        public ButtonPredefines Kind { get; set; }

        public string Caption { get; set; }

        public Image Image { get; set; }

        public bool Visible { get; set; }

        public bool IsLeft { get; set; }

        public event EventHandler Click;

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption) || Image != null)
                {
                    return Caption;
                }
                switch (Kind)
                {
                    case ButtonPredefines.Combo: return "\u25BE";
                    case ButtonPredefines.Clear: return "\u00D7";
                    case ButtonPredefines.Search: return "\u2315";
                    default: return "...";
                }
            }
        }
    }
}
