/*
 * Supplies the automation server's XAF module together with the provider that lists workflow
 * definitions. The provider reads every BusinessObjectWorkflow and ScheduledWorkflow from the
 * database through DefaultConnectionManager and returns them as IWorkflowDefinition, so lookups by
 * unique id see the rows stored at the time of the call. The module exports the software's class
 * assembly types, returns a single Updater for database updates, and in CustomizeTypesInfo
 * registers the automation entities plus one entity per software form whose type resolves to a
 * class.
 */
using System;
using System.Reflection;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Updating;
using DevExpress.ExpressApp.Xpo;
using AutomationServer.Module.DatabaseUpdate;
using QuabeRa.Core;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;
using AutomationServer.Module.Helper;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Helpers;
using QuabeRa.Core.Builder;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Xpo.Updating;
using DevExpress.ExpressApp.Security;

namespace AutomationServer.Module {
    using System.ComponentModel;
    using DevExpress.ExpressApp.MiddleTier;
    using DevExpress.ExpressApp.Workflow.CommonServices;
    using DevExpress.ExpressApp.Workflow;
    using System.Collections.Generic;
    using QuabeRa.Data;
    using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
    using QuabeRa.Automation.BusinessObjects.ScheduledWorkflows;

    public class AutomationDefinitionProvider : ServiceBase, IWorkflowDefinitionProvider {
        /// <summary>
        /// Scans the whole list from GetDefinitions with no early exit, so if several definitions
        /// share an id the last one enumerated is returned, and null is returned when none match;
        /// each call re-reads both tables.
        /// </summary>
        public IWorkflowDefinition FindDefinition(string uniqueId)
        {
            IWorkflowDefinition workflowDefinitionDescriptor = null;
            foreach (IWorkflowDefinition descriptor in GetDefinitions())
            {
                if (descriptor.GetUniqueId() == uniqueId)
                {
                    workflowDefinitionDescriptor = descriptor;
                }
            }
            return workflowDefinitionDescriptor;
        }

        public IList<IWorkflowDefinition> GetDefinitions()
        {
            List<IWorkflowDefinition> definitions = new List<IWorkflowDefinition>();

            // Object workflows are added before scheduled ones, which fixes the enumeration order
            // that FindDefinition depends on when ids repeat.
            IObjectSpace objectSpace = DefaultConnectionManager.Instance.GetObjectSpace();
            foreach (IWorkflowDefinition objectWorkflow in objectSpace.GetObjects(typeof(BusinessObjectWorkflow)))
                definitions.Add(objectWorkflow);

            foreach (IWorkflowDefinition scheduledWorkflow in objectSpace.GetObjects(typeof(ScheduledWorkflow)))
                definitions.Add(scheduledWorkflow);

            return definitions;
        }
    }

    public sealed class AutomationServerModule : DevExpress.ExpressApp.ModuleBase {
        public AutomationServerModule() {
            InitializeComponent();
            // TypeRepository must already hold an ISoftware item when the module is constructed;
            // the types of its class assembly pass through IsExportedType before being exported.
            Assembly classAssembly = TypeRepository.GetItem<ISoftware>().ClassAssembly;
            AdditionalExportedTypes.AddRange(DevExpress.ExpressApp.ModuleHelper.CollectExportedTypesFromAssembly(classAssembly, IsExportedType));
        }

        public override IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) {
            ModuleUpdater updater = new Updater(objectSpace, versionFromDB);
            return new ModuleUpdater[] { updater };
        }

        public override void Setup(XafApplication application) {
            base.Setup(application);
        }

        public override void CustomizeTypesInfo(ITypesInfo typesInfo) {
            base.CustomizeTypesInfo(typesInfo);

            AutomationRegistrationHelper.Register(typesInfo);
            // Forms whose type cannot be resolved, or resolves to something other than a class,
            // are skipped without registering anything.
            IEnumerable<FormObject> softwareForms = TypeRepository.GetItem<ISoftware>().Software.Forms;
            foreach (FormObject form in softwareForms)
            {
                Type formType = SoftwareTypeHelper.GetObjectType(form);
                if (formType != null && formType.IsClass)
                {
                    // Attributes are built onto the types info before the form type is registered
                    // as an entity.
                    ClassAttributeBuilder.BuildObject(form, typesInfo);
                    typesInfo.FindTypeInfo("QuabeRa.Builder.Client.UI." + form.Name.Replace(" ", ""));
                    typesInfo.RegisterEntity(formType);
                }
            }
            typesInfo.RegisterEntity(typeof(ModuleInfo));
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent() {
            this.AdditionalExportedTypes.Add(typeof(DevExpress.Persistent.BaseImpl.Analysis));
            this.AdditionalExportedTypes.Add(typeof(DevExpress.Persistent.BaseImpl.BaseObject));
            this.AdditionalExportedTypes.Add(typeof(DevExpress.Xpo.XPCustomObject));
            this.AdditionalExportedTypes.Add(typeof(DevExpress.Xpo.XPBaseObject));
            this.AdditionalExportedTypes.Add(typeof(DevExpress.Xpo.PersistentBase));
            this.AdditionalExportedTypes.Add(typeof(DevExpress.Persistent.BaseImpl.ReportDataV2));
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.SystemModule.SystemModule));
            this.RequiredModuleTypes.Add(typeof(QuabeRa.Core.CoreModule));
        }
    }
}
