// Stand-in for DevExpress WinForms: an editor's input mask: its kind and mask text; DateTime masks are the date
// editors' formats.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        Numeric,
        DateTime,
        DateTimeAdvancingCaret,
        RegEx
    }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }

        public string EditMask { get; set; }

        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
