// Stand-in for DevExpress WinForms: the base of bar, ribbon and navigation parts that tell their owner they changed.
using System;
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public abstract class ChangeNotifyingComponent : Component, IChangeSource
    {
        bool visible = true;

        public string Name { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        internal event EventHandler Changed;

        event EventHandler IChangeSource.Changed
        {
            add { Changed += value; }
            remove { Changed -= value; }
        }

        protected void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
