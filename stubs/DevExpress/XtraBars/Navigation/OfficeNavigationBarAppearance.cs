// Stand-in for DevExpress WinForms: the fonts and colours of navigation bar entries in their states; the
// bar shows entries in the Normal font and the selected one in the Selected font.
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public class OfficeNavigationBarAppearance
    {
        public OfficeNavigationBarAppearance()
        {
            Normal = new AppearanceObject();
            Hovered = new AppearanceObject();
            Pressed = new AppearanceObject();
            Selected = new AppearanceObject();
        }

        public AppearanceObject Normal { get; private set; }

        public AppearanceObject Hovered { get; private set; }

        public AppearanceObject Pressed { get; private set; }

        public AppearanceObject Selected { get; private set; }
    }
}
