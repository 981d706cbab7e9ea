using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.SystemModule;
using Brirera.Automation;
using QuabeRa.Core;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Builder;
using QuabeRa.Core.Interfaces;
using QuabeRa.Desktop.Common;
using QuabeRa.Utils;

namespace BrireraDesktop
{
    /// <summary>
    /// Desktop's module: the software's generated classes, shown by their forms' names, and
    /// Desktop's controllers and the property editors of QuabeRa.Desktop.Common; it needs the
    /// system, core and automation modules
    /// </summary>
    public sealed class DesktopModule : ModuleBase
    {
        public DesktopModule()
        {
            AdditionalExportedTypes.AddRange(ModuleHelper.CollectExportedTypesFromAssembly(TypeRepository.GetItem<ISoftware>().ClassAssembly, IsExportedType));
            RequiredModuleTypes.Add(typeof(SystemModule));
            RequiredModuleTypes.Add(typeof(CoreModule));
            RequiredModuleTypes.Add(typeof(BrireraAutomationModule));
        }

        protected override IEnumerable<Type> GetRegularTypes()
        {
            return base.GetRegularTypes().Concat(typeof(ColorPropertyEditorBrirera).Assembly.GetTypes());
        }

        public override void CustomizeTypesInfo(ITypesInfo typesInfo)
        {
            base.CustomizeTypesInfo(typesInfo);
            foreach (FormObject form in TypeRepository.GetItem<ISoftware>().Software.Forms)
            {
                ClassAttributeBuilder.BuildObject(form, typesInfo);
            }
        }
    }
}
