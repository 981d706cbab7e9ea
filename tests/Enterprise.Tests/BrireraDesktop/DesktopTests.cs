/*
 * Drives the desktop application's main window through a shared fixture and checks what its
 * controllers do. It covers running a chosen workflow on selected records, deleting script runs
 * behind a confirmation, the automation server entry in test mode, and the workflow requests
 * raised when a new record is saved. Each test seeds data, navigates to a list, selects rows with
 * a predicate, clicks an action and answers dialogs through a callback. It then compares the
 * dialog texts the fixture collects and reads the stored objects, and sometimes the grid rows,
 * back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brirera.Desktop.Automation.Forms;
using DevExpress.ExpressApp;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Core.BusinessObjects;
using Xunit;

namespace Enterprise.Tests.Desktop
{
    /// <summary>
    /// 003's jobs from Desktop's window: the controllers as Desktop's application joins them.
    /// </summary>
    [Collection("Desktop")]
    public class DesktopTests
    {
        private readonly DesktopFixture desktop;

        /// <summary>
        /// xUnit passes in the fixture of the "Desktop" collection, so the application and its data
        /// are shared with the other tests of that collection.
        /// </summary>
        public DesktopTests(DesktopFixture desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>
        /// Read from the fixture on each use, so after navigation the asserts see whatever view the
        /// window shows at that moment.
        /// </summary>
        private Window Main
        {
            get { return desktop.Application.MainWindow; }
        }

        [Fact]
        public void RunScript_RequestsTheChosenWorkflowForEachSelectedRecord()
        {
            string rate = desktop.Workflow("Rate").Id;
            Guid acme = desktop.Supplier("Acme", "New"), zeta = desktop.Supplier("Zeta", "New");
            // A third supplier that is never selected; the key comparison below fails if it also
            // gets a request.
            desktop.Supplier("Other", "New");
            desktop.Navigate("Supplier");
            desktop.Select(supplier => new[] { acme, zeta }.Contains(((TigerObjectBase)supplier).Oid));

            // Every dialog is answered OK; when it is the scripts form, the "Rate" workflow is
            // first picked in its list box, so the run targets that workflow.
            var dialogs = desktop.Dialogs(() => desktop.Click(Main, "Run Script"), form =>
            {
                ListBox scripts = form.Controls.OfType<ListBox>().SingleOrDefault();
                if (form is ScriptsForm)
                {
                    scripts.SelectedItem = scripts.Items.Cast<BusinessObjectWorkflow>().Single(w => w.Name == "Rate");
                }
                return DialogResult.OK;
            });

            // The script chooser and one further dialog, in that order, while two records are
            // selected.
            Assert.Equal(new[] { "Run Script", "Automation" }, dialogs);
            var requests = desktop.Read<ObjectWorkflowRequest>().Where(r => r.TargetWorkflowUniqueId == rate).ToList();
            // Keys are compared as sorted strings, so the order in which requests were written
            // does not matter.
            Assert.Equal(new[] { acme, zeta }.Select(k => k.ToString()).OrderBy(k => k), requests.Select(r => r.TargetObjectKey.ToString()).OrderBy(k => k));
            Assert.All(requests, r => Assert.Equal(desktop.SupplierType.FullName, r.TargetObjectType.FullName));
        }

        [Fact]
        public void Delete_RemovesTheSelectedScriptRunsOnlyOnceConfirmed()
        {
            desktop.Write(uow => new AutomationScriptRunObject(uow) { ScriptName = "Kept" });
            Guid gone = desktop.Write(uow => new AutomationScriptRunObject(uow) { ScriptName = "Gone" }).Oid;
            desktop.Navigate("Script Runs");
            desktop.Select(run => ((AutomationScriptRunObject)run).Oid == gone);

            // The first click is answered Cancel on any dialog that offers a Cancel button, so the
            // count of two below shows nothing was deleted.
            Assert.Equal(new[] { "Confirmation" }, desktop.Dialogs(() => desktop.Click(Main, "Delete"), form => form.Controls.OfType<Button>().Any(b => b.Text == "Cancel") ? DialogResult.Cancel : DialogResult.OK));
            Assert.Equal(2, desktop.Read<AutomationScriptRunObject>().Count);
            desktop.Select(run => ((AutomationScriptRunObject)run).Oid == gone);
            // Called with no answer callback; the asserts below expect the delete to go through
            // this time.
            Assert.Equal(new[] { "Confirmation" }, desktop.Dialogs(() => desktop.Click(Main, "Delete")));

            Assert.Equal(new[] { "Kept" }, desktop.Read<AutomationScriptRunObject>().Select(r => r.ScriptName));
            // Each grid row carries its object in Tag, so this checks that the list itself dropped
            // the row, not only the store.
            Assert.Equal(new[] { "Kept" }, ((DataGridView)Main.View.Control).Rows.Cast<DataGridViewRow>().Select(r => ((AutomationScriptRunObject)r.Tag).ScriptName));
            // No wait form may stay open once the delete has finished.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is DevExpress.XtraSplashScreen.WaitForm);
        }

        [Fact]
        public void AutomationServer_InTestMode_ShowsItsMessageAndStartsNothing()
        {
            desktop.Navigate("Workflows");
            DevExpress.ExpressApp.View workflows = Main.View;

            // Exactly one dialog appears, and the main window must keep the view that was open
            // before it.
            Assert.Single(desktop.Dialogs(() => desktop.Navigate("Automation Server")));
            Assert.Same(workflows, Main.View);
        }

        [Fact]
        public void Save_RequestsTheOnCreateWorkflowsOfANewRecordAndEachFittingWorkflowOnce()
        {
            string welcome = desktop.Workflow("Welcome", onCreate: true).Id;
            string gold = desktop.Workflow("Gold", criteria: "Status = 'Gold'").Id;
            desktop.Workflow("Silver", criteria: "Status = 'Silver'");
            // Name gets "Nova" and every other editor gets "Gold", so Status matches the Gold
            // criteria but not the Silver one.
            Window detail = desktop.New("Supplier", property => property == "Name" ? "Nova" : "Gold");

            desktop.Click(detail, "Save");
            // Saving twice: the expected set lists each workflow once, so the second save of the
            // same record must add no request.
            desktop.Click(detail, "Save");

            string nova = ((TigerObjectBase)detail.View.CurrentObject).Id;
            detail.Close();
            var requests = desktop.Read<ObjectWorkflowRequest>().Where(r => r.TargetObjectKey.ToString() == nova);
            // Welcome is expected because it runs on create, Gold because its criteria match;
            // Silver must be absent.
            Assert.Equal(new[] { welcome, gold }.OrderBy(id => id), requests.Select(r => r.TargetWorkflowUniqueId).OrderBy(id => id));
            Assert.Contains(((DataGridView)Main.View.Control).Rows.Cast<DataGridViewRow>(), row => ((TigerObjectBase)row.Tag).Id == nova);
        }
    }
}
