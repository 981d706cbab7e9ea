// Stand-in for DevExpress WinForms: which control a transition manager animates, and how.
using System.Windows.Forms;

namespace DevExpress.Utils.Animation
{
    public class Transition
    {
        public BaseTransition TransitionType { get; set; }

        public Control Control { get; set; }
    }
}
