// Stand-in for DevExpress WinForms: the panel an accordion item shows when expanded; its appearance is stored.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public class AccordionContentContainer : Panel
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}
