// Stand-in for DevExpress XAF: finds the types a module exports from an assembly.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.ExpressApp
{
    public static class ModuleHelper
    {
        public static IEnumerable<Type> CollectExportedTypesFromAssembly(Assembly assembly, Predicate<Type> isExportedType)
        {
            return assembly.GetTypes().Where(type => isExportedType(type)).ToList();
        }
    }
}
