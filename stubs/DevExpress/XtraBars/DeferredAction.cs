// Stand-in for DevExpress WinForms: runs a control's rebuild after the current event (a click on an item may
// change the bar that shows the item); at once while the control has no window yet.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    internal class DeferredAction
    {
        readonly Control owner;
        readonly Action action;
        bool pending;

        public DeferredAction(Control owner, Action action)
        {
            this.owner = owner;
            this.action = action;
        }

        public void Request()
        {
            if (!owner.IsHandleCreated || owner.IsDisposed)
            {
                action();
                return;
            }
            if (pending)
            {
                return;
            }
            pending = true;
            owner.BeginInvoke(new MethodInvoker(() =>
            {
                pending = false;
                if (!owner.IsDisposed)
                {
                    action();
                }
            }));
        }
    }
}
