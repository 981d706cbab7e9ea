// Stand-in for DevExpress XAF: an action that runs at once on the view's selection.
using System;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Actions
{
    public class SimpleAction : ActionBase
    {
        public SimpleAction(Controller owner, string id, string category)
            : base(owner, id, category)
        {
        }

        public SimpleAction(Controller owner, string id, PredefinedCategory category)
            : base(owner, id, category)
        {
        }

        public event EventHandler<SimpleActionExecuteEventArgs> Execute;

        public void DoExecute()
        {
            Run(() =>
            {
                if (OnExecuting())
                {
                    SimpleActionExecuteEventArgs args = new SimpleActionExecuteEventArgs(this, SelectedObjects, CurrentObject);
                    Execute?.Invoke(this, args);
                    OnExecuted(args);
                }
            });
        }
    }
}
