/*
 * Event data carrying one System.Activities Activity, fixed at construction and exposed read-only.
 */
using DevExpress.ExpressApp.Workflow.Server;
using System;
using System.Activities;

namespace AutomationServer.Module
{
   public class AutomationHostUnvalidatedEventArgs : EventArgs
    {
       public AutomationHostUnvalidatedEventArgs(Activity activity)
        {
            Activity = activity;
        }
        public System.Activities.Activity Activity { get; private set; }
    }
}
