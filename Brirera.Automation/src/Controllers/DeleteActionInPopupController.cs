/*
 * Adds a "Delete" action to views of AutomationScriptRunObject. After the user confirms, it
 * deletes each selected script job and commits the session's transaction. A wait form is shown
 * during the work when the application object implements ISplashScreen. CallBackCommitChanges only
 * stops that wait form.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;
using DevExpress.XtraEditors;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace Brirera.Automation.Controllers {
    public class DeleteActionInPopupController : ViewController {
        public DeleteActionInPopupController() {

            TargetObjectType = typeof(AutomationScriptRunObject);
            SimpleAction deleteAction = new SimpleAction(this, "DeleteScriptRunJobs", PredefinedCategory.RecordsNavigation) { Caption = "Delete" };
            deleteAction.Execute += deleteAction_Execute;
        }

        private void deleteAction_Execute(object sender, SimpleActionExecuteEventArgs e) {
            // With nothing selected the method returns before the confirmation dialog is shown.
            if (e.SelectedObjects.Count == 0)
                return;

            // Jobs are deleted only when the dialog returns OK; Cancel keeps them.
            if (XtraMessageBox.Show("Would you like to delete the selected script jobs?", "Confirmation", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK) {
                var splashScreen = TypeRepository.GetItem<IApplication>().Application as ISplashScreen;
                if (splashScreen != null)
                    splashScreen.ShowDefaultWaitForm("Please wait...", "Script jobs are being deleted.");

                // The session is taken from each job in turn, and the commit below uses the one
                // left by the last job in the loop.
                DevExpress.Xpo.Session session = null;
                try {
                    foreach (var item in e.SelectedObjects) {
                        var scriptJob = item as AutomationScriptRunObject;
                        scriptJob.Delete();
                        session = scriptJob.Session;
                    }
                    session.CommitTransaction();
                } finally {
                    if (splashScreen != null)
                        splashScreen.StopDefaultWaitForm();
                }
            }
        }

        /// <summary>
        /// Stops the wait form the same way as the finally block above and does not use the
        /// exception it receives.
        /// </summary>
        private void CallBackCommitChanges(Exception ex) {
            var splashScreen = TypeRepository.GetItem<IApplication>().Application as ISplashScreen;
            if (splashScreen != null)
                splashScreen.StopDefaultWaitForm();
        }
    }
}
