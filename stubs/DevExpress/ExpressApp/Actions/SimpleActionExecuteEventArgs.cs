// Stand-in for DevExpress XAF: the arguments of a run: the objects selected in the view and its current object.
using System.Collections;

namespace DevExpress.ExpressApp.Actions
{
    public class SimpleActionExecuteEventArgs : ActionBaseEventArgs
    {
        public SimpleActionExecuteEventArgs(ActionBase action, IList selectedObjects, object currentObject)
            : base(action)
        {
            SelectedObjects = selectedObjects;
            CurrentObject = currentObject;
        }

        public IList SelectedObjects { get; private set; }

        public object CurrentObject { get; private set; }
    }
}
