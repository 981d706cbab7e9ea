// Stand-in for DevExpress XAF: brings the data to the modules' versions: runs each module's updaters, then
// writes one ModuleInfo row a module (the first module is the main one). The XML store needs no schema update.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Xpo.Updating;

namespace DevExpress.ExpressApp.Updating
{
    public class DatabaseUpdater
    {
        private readonly IObjectSpaceProvider provider;
        private readonly IList<ModuleBase> modules;

        public DatabaseUpdater(IObjectSpaceProvider provider, IList<ModuleBase> modules)
        {
            this.provider = provider;
            this.modules = modules;
        }

        /// <summary>
        /// The modules whose stored version differs from their own
        /// </summary>
        public IList<ModuleBase> GetModulesToUpdate()
        {
            using (IObjectSpace objectSpace = provider.CreateObjectSpace())
            {
                return modules.Where(module =>
                {
                    ModuleInfo info = objectSpace.FindObject<ModuleInfo>(new BinaryOperator("Name", module.Name));
                    return info == null || info.Version != module.Version.ToString();
                }).ToList();
            }
        }

        public void Update()
        {
            using (IObjectSpace objectSpace = provider.CreateObjectSpace())
            {
                var updaters = modules.SelectMany(module =>
                {
                    ModuleInfo info = objectSpace.FindObject<ModuleInfo>(new BinaryOperator("Name", module.Name));
                    return module.GetModuleUpdaters(objectSpace, info == null ? new Version(0, 0, 0, 0) : new Version(info.Version));
                }).ToList();
                updaters.ForEach(updater => updater.UpdateDatabaseBeforeUpdateSchema());
                updaters.ForEach(updater => updater.UpdateDatabaseAfterUpdateSchema());
                foreach (ModuleBase module in modules)
                {
                    ModuleInfo info = objectSpace.FindObject<ModuleInfo>(new BinaryOperator("Name", module.Name)) ?? (ModuleInfo)objectSpace.CreateObject(typeof(ModuleInfo));
                    info.Name = module.Name;
                    info.Version = module.Version.ToString();
                    info.AssemblyFileName = module.GetType().Assembly.GetName().Name + ".dll";
                    info.IsMain = module == modules[0];
                }
                objectSpace.CommitChanges();
            }
        }
    }
}
