// Stand-in for DevExpress XAF: the arguments of an action's run.
using System;

namespace DevExpress.ExpressApp.Actions
{
    public class ActionBaseEventArgs : EventArgs
    {
        public ActionBaseEventArgs(ActionBase action)
        {
            Action = action;
        }

        public ActionBase Action { get; private set; }
    }
}
