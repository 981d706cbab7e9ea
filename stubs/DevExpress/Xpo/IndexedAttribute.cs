// Stand-in for DevExpress XPO: marks an indexed member; a stored value only, lookups run in memory.
using System;

namespace DevExpress.Xpo
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class IndexedAttribute : Attribute
    {
        public bool Unique { get; set; }
    }
}
