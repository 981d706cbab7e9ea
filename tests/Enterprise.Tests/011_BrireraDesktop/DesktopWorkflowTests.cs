using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Automation.BusinessObjects.ScheduledWorkflows;
using Xunit;

namespace Enterprise.Tests.Desktop
{
    /// <summary>
    /// Workflows in Desktop's window: their edits used at once, their errors shown, their schedules made.
    /// </summary>
    [Collection("Desktop")]
    public class DesktopWorkflowTests
    {
        private readonly DesktopFixture desktop;

        public DesktopWorkflowTests(DesktopFixture desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>Opens a new record of a list, types the editors' texts (by property) and saves it; returns the dialogs shown.</summary>
        private List<string> SaveNew(string list, Func<string, string> text)
        {
            desktop.Navigate(list);
            desktop.Click(desktop.Application.MainWindow, "New");
            Window detail = desktop.DetailWindow;
            foreach (PropertyEditor editor in ((DetailView)detail.View).GetItems<PropertyEditor>().Where(e => text(e.PropertyName) != null))
            {
                ((Control)editor.Control).Text = text(editor.PropertyName);
            }
            var dialogs = desktop.Dialogs(() => desktop.Click(detail, "Save"));
            detail.Close();
            return dialogs;
        }

        private BusinessObjectWorkflow Workflow(string name, string criteria)
        {
            return desktop.Write(uow => new BusinessObjectWorkflow(uow) { Name = name, TargetObjectType = desktop.SupplierType, IsActive = true, FitsCriteria = true, Criteria = criteria });
        }

        [Fact]
        public void Save_UsesTheCriteriaAWorkflowWasLastSavedWith()
        {
            BusinessObjectWorkflow flag = Workflow("Flag", "Status = 'VIP'");
            SaveNew("Supplier", property => property == "Name" ? "Vic" : "VIP");
            desktop.Write(uow => uow.GetObjectByKey<BusinessObjectWorkflow>(flag.Oid).Criteria = "Status = 'Diamond'");
            SaveNew("Supplier", property => property == "Name" ? "Dee" : "Diamond");

            Assert.Equal(2, desktop.Read<ObjectWorkflowRequest>().Count(r => r.TargetWorkflowUniqueId == flag.Id));
        }

        [Fact]
        public void Save_ShowsAnActionsErrorAndDesktopGoesOn()
        {
            BusinessObjectWorkflow broken = Workflow("Broken", "Status = = 'x'");
            try
            {
                Assert.Equal(new[] { "Error" }, SaveNew("Supplier", property => property == "Name" ? "Bea" : "x"));
            }
            finally
            {
                desktop.Write(uow => uow.GetObjectByKey<BusinessObjectWorkflow>(broken.Oid).IsActive = false);
            }
        }

        [Fact]
        public void ScheduledWorkflows_NewStoresTheScheduleTyped()
        {
            SaveNew("Scheduled Workflows", property => property == "Name" ? "Nightly" : property == "RecurEvery" ? "1.00:00:00" : null);

            Assert.Equal(TimeSpan.FromDays(1), desktop.Read<ScheduledWorkflow>().Single(w => w.Name == "Nightly").RecurEvery);
        }
    }
}
