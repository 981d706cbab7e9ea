// Stand-in for DevExpress XPO: whether deleting marks the row as deleted (kept in the file, hidden from queries) rather than removing it.
using System;

namespace DevExpress.Xpo
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DeferredDeletionAttribute : Attribute
    {
        public DeferredDeletionAttribute()
            : this(true)
        {
        }

        public DeferredDeletionAttribute(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; private set; }
    }
}
