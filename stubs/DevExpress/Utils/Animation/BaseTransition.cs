// Stand-in for DevExpress WinForms: the kind of animated change between two states of a control.
namespace DevExpress.Utils.Animation
{
    public abstract class BaseTransition
    {
    }
}
