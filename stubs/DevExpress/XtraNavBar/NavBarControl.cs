// Stand-in for DevExpress WinForms: a navigation bar in its navigation pane style: the active group's caption
// in a band at the top and its control container filling the rest; hints, layout and pane options are stored.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    /// <summary>
    /// PaintStyleKind, the hint flags and the pane options are only stored here, and the bar always
    /// draws the pane style. In DevExpress the view kind chooses how the bar is painted.
    /// </summary>
    public class NavBarControl : Panel, ISupportInitialize
    {
        public NavBarControl()
        {
            Padding = new Padding(0, 28, 0, 0);
        }

        public List<NavBarGroup> Groups { get; } = new List<NavBarGroup>();

        public NavBarGroup ActiveGroup { get; set; }

        public NavBarOptionsLayout OptionsLayout { get; } = new NavBarOptionsLayout();

        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();

        public NavBarViewKind PaintStyleKind { get; set; }

        public bool ShowGroupHint { get; set; }

        public bool ShowLinkHint { get; set; }

        /// <summary>
        /// BeginInit and EndInit are empty here. The DevExpress control holds back its updates
        /// until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            foreach (NavBarGroup group in Groups)
            {
                if (group.ControlContainer != null)
                {
                    group.ControlContainer.Dock = DockStyle.Fill;
                    group.ControlContainer.Visible = group == ActiveGroup;
                }
            }
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ActiveGroup != null)
            {
                using (Font font = new Font(Font, FontStyle.Bold))
                {
                    TextRenderer.DrawText(e.Graphics, ActiveGroup.Caption, font, new Rectangle(6, 0, Width - 6, 28), ForeColor, TextFormatFlags.VerticalCenter);
                }
            }
        }
    }

    public class NavBarOptionsLayout
    {
        public bool StoreAppearance { get; set; }
    }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }

        public bool ShowOverflowButton { get; set; }

        public bool ShowOverflowPanel { get; set; }
    }

    public enum NavBarViewKind
    {
        Default,
        NavigationPane
    }
}
