// Stand-in for DevExpress WinForms: the layout customization dialog: the layout's control items in order, moved
// up or down, with their captions shown or hidden.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout.Customization
{
    /// <summary>
    /// Only the root group's control items appear here, in a list with move and caption buttons.
    /// The DevExpress customization form instead lets items be dragged within the layout and keeps
    /// a list of hidden items.
    /// </summary>
    public class CustomizationForm : XtraForm
    {
        readonly LayoutControl layout;
        readonly ListBox list = new ListBox();

        public CustomizationForm(LayoutControl layout)
        {
            this.layout = layout;
            Text = "Customization";
            ClientSize = new Size(320, 260);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Right;
            buttons.Width = 100;
            buttons.FlowDirection = FlowDirection.TopDown;
            buttons.Controls.Add(CreateButton("Up", (s, e) => MoveSelected(-1)));
            buttons.Controls.Add(CreateButton("Down", (s, e) => MoveSelected(1)));
            buttons.Controls.Add(CreateButton("Caption", (s, e) => ToggleCaption()));
            buttons.Controls.Add(CreateButton("Close", (s, e) => Close()));
            list.Dock = DockStyle.Fill;
            list.DisplayMember = "Name";
            Controls.Add(list);
            Controls.Add(buttons);
            Fill(null);
        }

        static Button CreateButton(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Click += click;
            return button;
        }

        void Fill(object selected)
        {
            list.Items.Clear();
            foreach (LayoutControlItem item in layout.Root.Items.OfType<LayoutControlItem>())
            {
                list.Items.Add(item);
            }
            list.SelectedItem = selected;
        }

        void MoveSelected(int step)
        {
            LayoutControlItem item = list.SelectedItem as LayoutControlItem;
            if (item == null)
            {
                return;
            }
            layout.MoveItem(item, layout.Root.Items.IndexOf(item) + step);
            Fill(item);
        }

        void ToggleCaption()
        {
            LayoutControlItem item = list.SelectedItem as LayoutControlItem;
            if (item != null)
            {
                item.TextVisible = !item.TextVisible;
            }
        }
    }
}
