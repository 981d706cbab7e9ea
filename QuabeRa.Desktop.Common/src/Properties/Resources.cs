using System.Drawing;

namespace QuabeRa.Desktop.Common.Properties
{
    /// <summary>
    /// The images of the editors' buttons: blank 16x16 placeholders
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap open_16x16
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap new_16x16
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
