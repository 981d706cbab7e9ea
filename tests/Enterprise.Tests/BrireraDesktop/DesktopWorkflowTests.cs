/*
 * Checks, through the shared desktop fixture, how workflows react when records are saved from a
 * new detail window. A workflow's criteria edited in storage must take effect on the next save,
 * and a workflow whose criteria cannot be parsed must show an error dialog while the application
 * carries on. A scheduled workflow must store its recurrence text as a TimeSpan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp;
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

        /// <summary>Saves a new record of a list with the editors' texts (by property); returns the dialogs shown.</summary>
        private List<string> SaveNew(string list, Func<string, string> text)
        {
            // The detail window is closed after its save, so each call leaves the main window as
            // it found it.
            Window detail = desktop.New(list, text);
            var dialogs = desktop.Dialogs(() => desktop.Click(detail, "Save"));
            detail.Close();
            return dialogs;
        }

        [Fact]
        public void Save_UsesTheCriteriaAWorkflowWasLastSavedWith()
        {
            BusinessObjectWorkflow flag = desktop.Workflow("Flag", criteria: "Status = 'VIP'");
            SaveNew("Supplier", property => property == "Name" ? "Vic" : "VIP");
            // The criteria are changed straight in storage, not through the window, before the
            // next save.
            desktop.Write(uow => uow.GetObjectByKey<BusinessObjectWorkflow>(flag.Oid).Criteria = "Status = 'Diamond'");
            SaveNew("Supplier", property => property == "Name" ? "Dee" : "Diamond");

            // One request per save: the first supplier matched the old criteria and the second the
            // new ones.
            Assert.Equal(2, desktop.Read<ObjectWorkflowRequest>().Count(r => r.TargetWorkflowUniqueId == flag.Id));
        }

        [Fact]
        public void Save_ShowsAnActionsErrorAndDesktopGoesOn()
        {
            BusinessObjectWorkflow broken = desktop.Workflow("Broken", criteria: "Status = = 'x'");
            // The broken workflow is deactivated in finally, so even a failed assert leaves no
            // active broken workflow in the shared data for later saves.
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
            // "1.00:00:00" is TimeSpan text for one day; editors other than Name and RecurEvery
            // get null.
            SaveNew("Scheduled Workflows", property => property == "Name" ? "Nightly" : property == "RecurEvery" ? "1.00:00:00" : null);

            Assert.Equal(TimeSpan.FromDays(1), desktop.Read<ScheduledWorkflow>().Single(w => w.Name == "Nightly").RecurEvery);
        }
    }
}
