// Stand-in for DevExpress XAF: the steps a module runs when its data is updated to its version.
using System;

namespace DevExpress.ExpressApp.Updating
{
    public class ModuleUpdater
    {
        public ModuleUpdater(IObjectSpace objectSpace, Version currentDBVersion)
        {
            ObjectSpace = objectSpace;
            CurrentDBVersion = currentDBVersion;
        }

        public IObjectSpace ObjectSpace { get; private set; }

        public Version CurrentDBVersion { get; private set; }

        public virtual void UpdateDatabaseBeforeUpdateSchema()
        {
        }

        public virtual void UpdateDatabaseAfterUpdateSchema()
        {
        }
    }
}
