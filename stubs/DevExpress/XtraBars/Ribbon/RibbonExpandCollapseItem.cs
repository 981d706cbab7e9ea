// Stand-in for DevExpress WinForms: the ribbon's own expand/collapse command: a click shows or hides the groups.
namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonExpandCollapseItem : BarItem
    {
        readonly RibbonControl ribbon;

        internal RibbonExpandCollapseItem(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
            Caption = "Minimize the Ribbon";
        }

        internal override void OnClick(BarItemLink link)
        {
            ribbon.Minimized = !ribbon.Minimized;
            base.OnClick(link);
        }
    }
}
