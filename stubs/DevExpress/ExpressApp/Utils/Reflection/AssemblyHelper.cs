// Stand-in for DevExpress XAF: names and types of assemblies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.ExpressApp.Utils.Reflection
{
    public static class AssemblyHelper
    {
        public static string GetName(Assembly assembly)
        {
            return assembly.GetName().Name;
        }

        public static IEnumerable<Type> GetTypes(Assembly assembly, Predicate<Type> filter)
        {
            return assembly.GetTypes().Where(type => filter(type)).ToList();
        }
    }
}
