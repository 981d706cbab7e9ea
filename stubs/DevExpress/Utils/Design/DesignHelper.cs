// Stand-in for DevExpress XAF: which types are business classes: public classes that can be created, and
// persistent where asked.
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Linq;
using DevExpress.Xpo;

namespace DevExpress.Utils.Design
{
    public static class DesignHelper
    {
        public static bool IsValidBusinessClass(Type type, bool checkPersistent)
        {
            return type.IsClass && type.IsPublic && !type.IsAbstract && (!checkPersistent || typeof(PersistentBase).IsAssignableFrom(type));
        }

        public static IEnumerable FindBusinessClassDescendants<T>(ITypeDiscoveryService typeService, bool checkPersistent)
        {
            return typeService.GetTypes(typeof(T), false).Cast<Type>().Where(type => IsValidBusinessClass(type, checkPersistent)).ToList();
        }
    }
}
