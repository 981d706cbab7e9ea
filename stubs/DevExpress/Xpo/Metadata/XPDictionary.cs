// Stand-in for DevExpress XPO: the metadata of persistent classes, built from their declarations.
using System;

namespace DevExpress.Xpo.Metadata
{
    public class XPDictionary
    {
        public XPClassInfo GetClassInfo(Type classType)
        {
            return XPClassInfo.Get(classType);
        }
    }
}
