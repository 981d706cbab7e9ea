// Stand-in for DevExpress XPO: turns a member value into the value the store keeps, and back.
using System;

namespace DevExpress.Xpo.Metadata
{
    public abstract class ValueConverter
    {
        /// <summary>The type ConvertToStorageType returns; the file store writes it as text.</summary>
        public abstract Type StorageType { get; }

        public abstract object ConvertToStorageType(object value);

        public abstract object ConvertFromStorageType(object value);
    }
}
