// Stand-in for DevExpress WinForms: brackets a change of a control's content; the change happens at once
// (no animation): drawing is held between StartTransition and EndTransition and the control redraws after.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils.Animation
{
    public class TransitionManager : Component
    {
        Control running;

        public TransitionManager()
        {
            Transitions = new List<Transition>();
        }

        public TransitionManager(IContainer container) : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public List<Transition> Transitions { get; private set; }

        public void StartTransition(Control control)
        {
            EndTransition();
            if (control == null || !Transitions.Exists(t => t.Control == control))
            {
                return;
            }
            running = control;
            running.SuspendLayout();
        }

        public void EndTransition()
        {
            if (running == null)
            {
                return;
            }
            Control control = running;
            running = null;
            control.ResumeLayout(true);
            control.Invalidate(true);
        }
    }
}
