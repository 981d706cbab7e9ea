// Stand-in for DevExpress XAF: an action of a controller, shown as a button: its id, caption, category and image
// name, the switches that show (Active) and enable it, what it needs selected, and the events around its run; an
// error of a run is shown to the user in a message box, as the WinForms application shows it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.ExpressApp.Utils;
using DevExpress.Persistent.Base;
using DevExpress.XtraEditors;

namespace DevExpress.ExpressApp.Actions
{
    public abstract class ActionBase
    {
        private static int running;

        protected ActionBase(Controller owner, string id, string category)
        {
            Controller = owner;
            Id = id;
            Caption = id;
            Category = category;
            Active = new BoolList();
            Enabled = new BoolList();
            owner.Actions.Add(this);
        }

        protected ActionBase(Controller owner, string id, PredefinedCategory category)
            : this(owner, id, category.ToString())
        {
        }

        public event CancelEventHandler Executing;

        public event EventHandler<ActionBaseEventArgs> Executed;

        public Controller Controller { get; private set; }

        public string Id { get; private set; }

        public string Caption { get; set; }

        public string Category { get; private set; }

        public string ImageName { get; set; }

        public BoolList Active { get; private set; }

        public BoolList Enabled { get; private set; }

        public SelectionDependencyType SelectionDependencyType { get; set; }

        protected IList SelectedObjects
        {
            get { return Controller.Frame.View == null ? new object[0] : Controller.Frame.View.SelectedObjects; }
        }

        protected object CurrentObject
        {
            get { return Controller.Frame.View == null ? null : Controller.Frame.View.CurrentObject; }
        }

        public bool CanExecute()
        {
            int selected = SelectedObjects.Count;
            return Controller.Active && Active.ResultValue && Enabled.ResultValue && (SelectionDependencyType == SelectionDependencyType.Independent
                || (SelectionDependencyType == SelectionDependencyType.RequireSingleObject ? selected == 1 : selected > 0));
        }

        // Runs the action; an error ends the outermost run only (so Save and Close keeps its window) and is shown.
        protected void Run(Action execute)
        {
            bool outermost = running++ == 0;
            try
            {
                execute();
            }
            catch (Exception error) when (outermost)
            {
                XtraMessageBox.Show(error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                running--;
            }
        }

        protected bool OnExecuting()
        {
            CancelEventArgs args = new CancelEventArgs();
            Executing?.Invoke(this, args);
            return !args.Cancel;
        }

        protected void OnExecuted(ActionBaseEventArgs args)
        {
            Executed?.Invoke(this, args);
        }
    }
}
