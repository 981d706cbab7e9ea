/*
 * Registers the six automation and import business classes with the types info;
 * AutomationServerModule calls it from CustomizeTypesInfo before it registers the software forms.
 */
using DevExpress.ExpressApp.DC;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Automation.BusinessObjects.ScheduledWorkflows;
using QuabeRa.Import.BusinessObjects;

namespace AutomationServer.Module.Helper
{
    public class AutomationRegistrationHelper
    {

        public static void Register(ITypesInfo typesInfo)
        {
            typesInfo.RegisterEntity(typeof(ObjectWorkflowRequest));
            typesInfo.RegisterEntity(typeof(BusinessObjectWorkflow));
            typesInfo.RegisterEntity(typeof(ScheduledWorkflow));
            typesInfo.RegisterEntity(typeof(AutomationScriptRunObject));
            typesInfo.RegisterEntity(typeof(AutomationTrackingObject));
            typesInfo.RegisterEntity(typeof(ImportTemplateObject));
        }
    }
}
