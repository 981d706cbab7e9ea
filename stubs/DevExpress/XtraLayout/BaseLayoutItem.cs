// Stand-in for DevExpress WinForms: an item of a layout control (a control item or a group); name, caption and
// height are written with the layout.
using System.ComponentModel;
using DevExpress.Utils.Serializing;

namespace DevExpress.XtraLayout
{
    public abstract class BaseLayoutItem : Component
    {
        string text;
        bool textVisible = true;
        int height;

        [XtraSerializableProperty]
        public string Name { get; set; }

        [XtraSerializableProperty]
        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        [XtraSerializableProperty]
        public bool TextVisible
        {
            get { return textVisible; }
            set { textVisible = value; OnChanged(); }
        }

        /// <summary>
        /// The height the item takes in the layout; 0 takes its control's height.
        /// </summary>
        [XtraSerializableProperty]
        public int Height
        {
            get { return height; }
            set { height = value; OnChanged(); }
        }

        [Browsable(false)]
        public LayoutControlGroup Parent { get; internal set; }

        [Browsable(false)]
        public LayoutControl Owner
        {
            get { return Parent == null ? (this as LayoutControlGroup)?.OwnerControl : Parent.Owner; }
        }

        protected void OnChanged()
        {
            LayoutControl owner = Owner;
            if (owner != null)
            {
                owner.UpdateLayout();
            }
        }
    }
}
