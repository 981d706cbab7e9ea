/*
 * Runs on the main window only and intercepts the navigation item with id "AutomationServerAction"
 * instead of letting it navigate normally. It starts AutomationServer.exe from the application's
 * startup folder. When the application reports test mode, it shows a message instead.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.XtraEditors;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace Brirera.Automation.Controllers {
    public class RunAutomationServerController : WindowController {
        private IContainer components;

        public RunAutomationServerController() {
            this.InitializeComponent();
            this.TargetWindowType = WindowType.Main;
        }

        protected override void OnActivated() {
            base.OnActivated();
            // The handler is attached on each activation through the frame's
            // ShowNavigationItemController.
            Frame.GetController<ShowNavigationItemController>().CustomShowNavigationItem += showNavigationItemController_CustomShowNavigationItem;
        }

        void showNavigationItemController_CustomShowNavigationItem(object sender, CustomShowNavigationItemEventArgs e) {
            if(e.ActionArguments.SelectedChoiceActionItem.Id == "AutomationServerAction") {
                if (TypeRepository.GetItem<IApplication>().IsTestMode()) {
                    XtraMessageBox.Show("Automation Server is not available while in designer");
                } else { 
                    // The executable is expected beside the running application, in its startup
                    // folder.
                    Process.Start(Path.Combine(System.Windows.Forms.Application.StartupPath, "AutomationServer.exe"));
                }
                // Marking the event handled stops default navigation for this item only, and other
                // items pass through unchanged.
                e.Handled = true;
            }
        }

        protected override void OnDeactivated() {
            base.OnDeactivated();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
