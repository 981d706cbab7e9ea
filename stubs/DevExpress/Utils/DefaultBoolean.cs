// Stand-in for DevExpress WinForms: the three-state flag the designer files and settings use.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }
}
