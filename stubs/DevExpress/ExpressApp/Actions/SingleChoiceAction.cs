// Stand-in for DevExpress XAF: an action that runs with one of its choices.
using System;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Actions
{
    public class SingleChoiceAction : ActionBase
    {
        public SingleChoiceAction(Controller owner, string id, string category)
            : base(owner, id, category)
        {
            Items = new List<ChoiceActionItem>();
        }

        public event EventHandler<SingleChoiceActionExecuteEventArgs> Execute;

        public List<ChoiceActionItem> Items { get; private set; }

        public void DoExecute(ChoiceActionItem selectedItem)
        {
            Run(() =>
            {
                if (OnExecuting())
                {
                    SingleChoiceActionExecuteEventArgs args = new SingleChoiceActionExecuteEventArgs(this, SelectedObjects, CurrentObject, selectedItem);
                    Execute?.Invoke(this, args);
                    OnExecuted(args);
                }
            });
        }
    }
}
