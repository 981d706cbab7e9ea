// Stand-in for DevExpress WinForms: an accordion: a panel that stacks a header button for each element (groups
// bold, their elements indented below them) and, under an expanded element, its content container, scrolled by a
// scroll bar at its right; a click on a header expands or collapses the element.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class AccordionControl : Panel, ISupportInitialize
    {
        readonly VScrollBar bar = new VScrollBar { Dock = DockStyle.Right };
        bool arranging;

        public AccordionControl()
        {
            bar.ValueChanged += (s, e) => PerformLayout();
            Controls.Add(bar);
        }

        public List<AccordionControlElement> Elements { get; } = new List<AccordionControlElement>();

        /// <summary>
        /// This does nothing here; DevExpress holds back layout until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (arranging)
            {
                return;
            }
            arranging = true;
            int y = -bar.Value;
            foreach (AccordionControlElement element in Elements)
            {
                y = Arrange(element, y, 0, true);
            }
            bar.LargeChange = Math.Max(1, ClientSize.Height);
            bar.Maximum = Math.Max(0, y + bar.Value - 1);
            bar.Value = Math.Max(0, Math.Min(bar.Value, bar.Maximum - bar.LargeChange + 1));
            arranging = false;
        }

        int Arrange(AccordionControlElement element, int y, int indent, bool shown)
        {
            int width = ClientSize.Width - bar.Width - indent;
            if (element.Header == null)
            {
                // Headers are plain buttons with a "+" or "-" prefix here; DevExpress paints
                // elements itself, with its own expand glyphs.
                element.Header = new Button { TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat };
                if (element.Style == ElementStyle.Group)
                {
                    element.Header.Font = new Font(Font, FontStyle.Bold);
                }
                element.Header.Click += (s, e) =>
                {
                    element.Expanded = !element.Expanded;
                    PerformLayout();
                };
                Controls.Add(element.Header);
            }
            bool open = shown && element.Expanded;
            element.Header.Text = (open ? "- " : "+ ") + element.Text;
            element.Header.Visible = shown;
            if (shown)
            {
                element.Header.SetBounds(indent, y, width, 28);
                y += 28;
            }
            foreach (AccordionControlElement child in element.Elements)
            {
                y = Arrange(child, y, indent + 16, open);
            }
            Control content = element.ContentContainer;
            if (content != null)
            {
                content.Visible = open;
                if (open)
                {
                    content.SetBounds(indent, y, width, content.Height);
                    y += content.Height;
                }
            }
            return y;
        }
    }
}
