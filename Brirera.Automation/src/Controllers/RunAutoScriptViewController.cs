/*
 * Adds a "Run Script" action to list views that is active only when at least one
 * BusinessObjectWorkflow targets the view's object type. Running it opens a ScriptsForm for that
 * type. On OK it creates one ObjectWorkflowRequest per selected object in a separate object space,
 * storing the chosen script's unique id, the type and the object's Id. It commits those requests,
 * then commits the view's own object space and reports success. os must be set at activation
 * because TypeHasWorkflows queries through it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base;
using DevExpress.XtraEditors;
using Brirera.Desktop.Automation.Forms;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace Brirera.Automation.Controllers {
    public class RunAutoScriptViewController : ViewController
    {
        SimpleAction runScript;
        IObjectSpace os;
        /// <summary>
        /// Key in the action's Active list; setting it to false hides the action whatever other
        /// keys hold.
        /// </summary>
        const string hasAutoScripts = "HasAutomationScripts";
        private IContainer components;

        /// <summary>
        /// Resolved from the type repository on every access rather than cached.
        /// </summary>
        private XafApplication MainApplication => TypeRepository.GetItem<IApplication>().Application;

        public RunAutoScriptViewController() {
            InitializeComponent();
            TargetViewType = ViewType.ListView;
            runScript = new SimpleAction(this, "RunAutoScriptAction", "Workflow") {
                Caption = "Run Script",
                SelectionDependencyType = SelectionDependencyType.RequireMultipleObjects,
                ImageName = "RunScript",
            };
            runScript.Execute += RunScript_Execute;
        }

        void RunScript_Execute(object sender, SimpleActionExecuteEventArgs e) {
            using(var scriptsForm = new ScriptsForm(View.ObjectTypeInfo.Type)) {
                if(scriptsForm.ShowDialog()== DialogResult.OK) {
                    var selectedScript = scriptsForm.SelectedScript;
                        // The requests are saved in their own object space, so they commit apart
                        // from the view's pending changes, and the space is disposed afterwards.
                        using (var newOs = MainApplication.CreateObjectSpace()) {
                        foreach (var item in e.SelectedObjects){
                            ObjectWorkflowRequest newRequest = newOs.CreateObject<ObjectWorkflowRequest>();
                            newRequest.TargetWorkflowUniqueId = selectedScript.GetUniqueId();
                            newRequest.TargetObjectType = View.ObjectTypeInfo.Type;
                            // Each selected object must derive from TigerObjectBase for this cast,
                            // and its Id becomes the key the request points at.
                            newRequest.TargetObjectKey = ((QuabeRa.Core.BusinessObjects.TigerObjectBase)item).Id;
                            newRequest.Save();
                        }
                        newOs.CommitChanges();
                    }
                    // The view's object space is committed and the message shown only when
                    // something was selected.
                    if(e.SelectedObjects.Count >0) {
                        ObjectSpace.CommitChanges();
                        XtraMessageBox.Show("Scripts were successfully scheduled to run","Automation");
                    }
                }
            }
        }
        bool TypeHasWorkflows() {
            try{ 
                // An AND group with one operand, TargetObjectType equal to the view's type; any
                // matching workflow count above zero activates the action.
                var filters = new GroupOperator(GroupOperatorType.And);
                filters.Operands.Add(new BinaryOperator("TargetObjectType"
                    , View.ObjectTypeInfo.Type));
                return os.GetObjectsCount(typeof(BusinessObjectWorkflow), filters) > 0;
            } catch(Exception ex) {
                Tracing.Tracer.LogError(ex);
                return false;
            }
        }
        protected override void OnActivated() {
            base.OnActivated();
            // Assigned before TypeHasWorkflows runs, since that method reads os.
            this.os = ObjectSpace;
            if(TypeHasWorkflows()) 
                runScript.Active[hasAutoScripts] = true;
            else
                runScript.Active[hasAutoScripts] = false;
        }
        protected override void OnViewControlsCreated() {
            base.OnViewControlsCreated();
        }
        protected override void OnDeactivated() {
            base.OnDeactivated();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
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
