// Stand-in for DevExpress XAF: the arguments of a choice action's run: the choice made.
using System.Collections;

namespace DevExpress.ExpressApp.Actions
{
    public class SingleChoiceActionExecuteEventArgs : SimpleActionExecuteEventArgs
    {
        public SingleChoiceActionExecuteEventArgs(ActionBase action, IList selectedObjects, object currentObject, ChoiceActionItem selectedChoiceActionItem)
            : base(action, selectedObjects, currentObject)
        {
            SelectedChoiceActionItem = selectedChoiceActionItem;
        }

        public ChoiceActionItem SelectedChoiceActionItem { get; private set; }
    }
}
