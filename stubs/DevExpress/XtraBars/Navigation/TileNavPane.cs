// Stand-in for DevExpress WinForms: a navigation pane: a tool strip of its buttons (left or right) and
// categories; a click raises the element's ElementClick.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class TileNavPane : Control, ISupportInitialize
    {
        readonly ToolStrip strip = new ToolStrip();
        bool initializing;
        readonly DeferredAction rebuild;

        public TileNavPane()
        {
            Buttons = new NavButtonCollection();
            Categories = new TileNavCategoryCollection();
            DefaultCategory = new TileNavCategory();
            Buttons.Changed += (s, e) => rebuild.Request();
            Categories.Changed += (s, e) => rebuild.Request();
            rebuild = new DeferredAction(this, Rebuild);
            strip.Dock = DockStyle.Fill;
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.RenderMode = ToolStripRenderMode.System;
            Controls.Add(strip);
            Dock = DockStyle.Top;
            Height = 40;
        }

        public NavButtonCollection Buttons { get; private set; }

        public TileNavCategoryCollection Categories { get; private set; }

        public TileNavCategory DefaultCategory { get; private set; }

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
            foreach (NavButton button in Buttons)
            {
                ToolStripItem item = Add(button);
                if (item != null && button.Alignment == NavButtonAlignment.Right)
                {
                    item.Alignment = ToolStripItemAlignment.Right;
                }
            }
            foreach (TileNavCategory category in Categories)
            {
                Add(category);
            }
        }

        ToolStripItem Add(NavElement element)
        {
            if (!element.Visible)
            {
                return null;
            }
            // A click only raises ElementClick here, and a category's tile and drop-down options
            // are never shown; DevExpress opens the category's tile bar drop-down.
            ToolStripButton item = new ToolStripButton(element.Caption, element.Glyph, (s, e) => element.OnElementClick());
            item.DisplayStyle = element.Glyph == null ? ToolStripItemDisplayStyle.Text : string.IsNullOrEmpty(element.Caption) ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            strip.Items.Add(item);
            return item;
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
