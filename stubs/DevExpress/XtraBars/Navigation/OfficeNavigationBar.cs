// Stand-in for DevExpress WinForms: a bar of navigation entries (a tool strip of buttons, one per visible item);
// a click selects the entry and raises ItemClick.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public class OfficeNavigationBar : Control, ISupportInitialize
    {
        readonly ToolStrip strip = new ToolStrip();
        bool initializing;
        readonly DeferredAction rebuild;

        public OfficeNavigationBar()
        {
            Items = new NavigationBarItemCollection();
            Items.Changed += (s, e) => rebuild.Request();
            AppearanceItem = new OfficeNavigationBarAppearance();
            rebuild = new DeferredAction(this, Rebuild);
            strip.Dock = DockStyle.Fill;
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.RenderMode = ToolStripRenderMode.System;
            strip.CanOverflow = true;
            Controls.Add(strip);
            Dock = DockStyle.Bottom;
            Height = 40;
        }

        public NavigationBarItemCollection Items { get; private set; }

        public OfficeNavigationBarAppearance AppearanceItem { get; private set; }

        /// <summary>
        /// Setting this does not redraw the bar here until the next rebuild; DevExpress shows the
        /// new selection at once.
        /// </summary>
        public NavigationBarItem SelectedItem { get; set; }

        public event NavigationBarItemClickEventHandler ItemClick;

        void Rebuild()
        {
            if (initializing)
            {
                return;
            }
            while (strip.Items.Count > 0)
            {
                strip.Items[0].Dispose();
            }
            foreach (NavigationBarItem item in Items)
            {
                if (!item.Visible)
                {
                    continue;
                }
                NavigationBarItem current = item;
                ToolStripButton button = new ToolStripButton(item.Text);
                // Only the fonts of the Normal and Selected appearances are used here; DevExpress
                // also applies their colours and the Hovered and Pressed appearances.
                button.Font = FontFor(item == SelectedItem ? AppearanceItem.Selected : AppearanceItem.Normal);
                button.Checked = item == SelectedItem;
                button.Padding = new Padding(8, 0, 8, 0);
                button.Click += (s, e) => OnItemClick(current);
                strip.Items.Add(button);
            }
        }

        Font FontFor(AppearanceObject appearance)
        {
            if (appearance.Options.UseFont && appearance.Font != null)
            {
                return appearance.Font;
            }
            return AppearanceItem.Normal.Options.UseFont && AppearanceItem.Normal.Font != null ? AppearanceItem.Normal.Font : Font;
        }

        void OnItemClick(NavigationBarItem item)
        {
            SelectedItem = item;
            rebuild.Request();
            if (ItemClick != null)
            {
                ItemClick(this, new NavigationBarItemEventArgs(item));
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            Rebuild();
        }
    }
}
