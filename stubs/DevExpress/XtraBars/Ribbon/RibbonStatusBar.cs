// Stand-in for DevExpress WinForms: the status bar under a ribbon form: a StatusStrip showing its item links.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonStatusBar : StatusStrip
    {
        readonly List<BarItemView> views = new List<BarItemView>();

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection();
            DeferredAction rebuild = new DeferredAction(this, Rebuild);
            ItemLinks.Changed += (s, e) => rebuild.Request();
            SizingGrip = false;
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public RibbonControl Ribbon { get; set; }

        void Rebuild()
        {
            foreach (BarItemView view in views)
            {
                view.Dispose();
            }
            views.Clear();
            while (Items.Count > 0)
            {
                Items[0].Dispose();
            }
            foreach (BarItemLink link in ItemLinks)
            {
                BarItemView view = new BarItemView(link, false);
                views.Add(view);
                Items.AddRange(view.Items.ToArray());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (BarItemView view in views)
                {
                    view.Dispose();
                }
                views.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
