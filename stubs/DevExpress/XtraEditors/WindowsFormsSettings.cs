// Stand-in for DevExpress WinForms: application-wide editor settings, stored values.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public static class WindowsFormsSettings
    {
        static WindowsFormsSettings()
        {
            AllowDefaultSvgImages = DefaultBoolean.Default;
        }

        public static DefaultBoolean AllowDefaultSvgImages { get; set; }
    }
}
