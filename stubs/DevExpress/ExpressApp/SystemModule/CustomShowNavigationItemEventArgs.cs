// Stand-in for DevExpress XAF: a navigation item chosen; a handler that shows it itself sets Handled.
using System;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp.SystemModule
{
    public class CustomShowNavigationItemEventArgs : EventArgs
    {
        public CustomShowNavigationItemEventArgs(SingleChoiceActionExecuteEventArgs actionArguments)
        {
            ActionArguments = actionArguments;
        }

        public SingleChoiceActionExecuteEventArgs ActionArguments { get; private set; }

        public bool Handled { get; set; }
    }
}
