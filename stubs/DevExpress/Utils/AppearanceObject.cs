// Stand-in for DevExpress WinForms: appearance settings, stored values that the controls apply where they can.
using System.Drawing;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            Font = SystemFonts.DefaultFont;
        }

        public Font Font { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public AppearanceOptions Options { get; private set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }

        public bool UseBackColor { get; set; }
    }
}
