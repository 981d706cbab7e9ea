// Stand-in for DevExpress WinForms: the accessibility class the editor registry names.
namespace DevExpress.Accessibility
{
    public class ButtonEditAccessible
    {
    }
}
