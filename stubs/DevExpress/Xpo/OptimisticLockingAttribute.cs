// Stand-in for DevExpress XPO: switches optimistic locking for a class; stored, the file store does not lock (last save wins).
using System;

namespace DevExpress.Xpo
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class OptimisticLockingAttribute : Attribute
    {
        public OptimisticLockingAttribute(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; private set; }
    }
}
