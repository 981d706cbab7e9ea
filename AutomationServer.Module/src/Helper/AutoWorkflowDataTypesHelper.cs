/*
 * Locates a default class for workflow data of type T. In design mode with a type discovery
 * service it asks the designer for business-class descendants; otherwise it searches the loaded
 * assemblies, preferring the XPO base-implementation assembly and falling back to the Entity
 * Framework one.
 */
using System;
using System.Linq;
using DevExpress.ExpressApp.Design;
using DevExpress.ExpressApp.Utils.Reflection;
using DevExpress.Utils.Design;

namespace AutomationServer.Module.Helper
{
    using System.Reflection;
    using System.ComponentModel.Design;

    internal static class AutoWorkflowDataTypesHelper
    {
        /// <summary>
        /// Outside design mode, or when typeService is null, the service is ignored and the runtime
        /// assembly search is used instead.
        /// </summary>
        public static Type FindDefaultWorkflowDataType<T>(ITypeDiscoveryService typeService)
        {
            Type result = null;
            if (DesignTimeTools.IsDesignMode && typeService != null)
            {
                if (typeService != null)
                {
                    result = DesignHelper.FindBusinessClassDescendants<T>(typeService, true).OfType<Type>().FirstOrDefault(f => f.IsClass);
                }
            }
            else
            {
                result = FindDefaultWorkflowDataType<T>();
            }
            return result;
        }

        public static Type FindDefaultWorkflowDataType<T>()
        {
            Type result = null;
            var xpoAssemblyName = "DevExpress.Persistent.BaseImpl.v17.2";
            var efAssemblyName = "DevExpress.Persistent.BaseImpl.EF.v17.2";
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            // SingleOrDefault throws if more than one loaded assembly has the same name; the
            // method returns null when neither assembly is loaded or no valid business class
            // implements T.
            var asm = assemblies.SingleOrDefault(
                assembly => AssemblyHelper.GetName(assembly) == xpoAssemblyName);
            if (asm == null)
                asm = assemblies.SingleOrDefault(
                    assembly => AssemblyHelper.GetName(assembly) == efAssemblyName);

            if (asm != null) {
                result = DevExpress.ExpressApp.Utils.Reflection.AssemblyHelper.GetTypes(asm, type =>
                    typeof(T).IsAssignableFrom(type) && type.IsClass).OfType<Type>().FirstOrDefault(f => DesignHelper.IsValidBusinessClass(f, true));
            }
            return result;
        }
    }
}
