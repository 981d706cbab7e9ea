// Stand-in for DevExpress XAF: a controller: its actions and the frame it works in; the frame activates it where
// it fits (OnActivated) and deactivates it when the view goes (OnDeactivated).
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp
{
    public abstract class Controller : Component
    {
        protected Controller()
        {
            Actions = new List<ActionBase>();
        }

        public XafApplication Application { get; internal set; }

        public Frame Frame { get; internal set; }

        public List<ActionBase> Actions { get; private set; }

        public bool Active { get; private set; }

        internal abstract bool Fits(Frame frame);

        internal void Activate()
        {
            Active = true;
            OnActivated();
        }

        internal void Deactivate()
        {
            OnDeactivated();
            Active = false;
        }

        protected virtual void OnActivated()
        {
        }

        protected virtual void OnDeactivated()
        {
        }
    }
}
