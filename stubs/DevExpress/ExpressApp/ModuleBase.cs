// Stand-in for DevExpress XAF: a module: the types it exports, its own (regular) types, the modules it needs, its
// set-up steps and the updaters of its data.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Updating;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp
{
    public class ModuleBase : Component
    {
        public ModuleBase()
        {
            AdditionalExportedTypes = new List<Type>();
            RequiredModuleTypes = new List<Type>();
        }

        public List<Type> AdditionalExportedTypes { get; private set; }

        public List<Type> RequiredModuleTypes { get; private set; }

        public XafApplication Application { get; private set; }

        public virtual string Name
        {
            get { return GetType().FullName; }
        }

        public virtual Version Version
        {
            get { return GetType().Assembly.GetName().Version; }
        }

        /// <summary>Persistent classes are exported.</summary>
        protected static bool IsExportedType(Type type)
        {
            return typeof(PersistentBase).IsAssignableFrom(type) && !type.IsAbstract;
        }

        public virtual IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB)
        {
            return new ModuleUpdater[0];
        }

        public virtual void Setup(XafApplication application)
        {
            Application = application;
        }

        protected internal virtual IEnumerable<Type> GetRegularTypes()
        {
            return GetType().Assembly.GetTypes();
        }

        public virtual void CustomizeTypesInfo(ITypesInfo typesInfo)
        {
        }
    }
}
