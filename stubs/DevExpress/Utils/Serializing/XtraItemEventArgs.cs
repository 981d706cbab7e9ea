// Stand-in for DevExpress serializing: a collection item being restored: the written item, its index, the
// collection and its owner; XtraSetItemIndexEventArgs adds the restored item.
using System;

namespace DevExpress.Utils.Serializing
{
    public class XtraItemEventArgs : EventArgs
    {
        public XtraItemEventArgs(object rootObject, object owner, object collection, XtraPropertyInfo item, int index)
        {
            RootObject = rootObject;
            Owner = owner;
            Collection = collection;
            Item = item;
            Index = index;
        }

        public object RootObject { get; private set; }

        public object Owner { get; private set; }

        public object Collection { get; private set; }

        public XtraPropertyInfo Item { get; private set; }

        public int Index { get; private set; }
    }

    public class XtraSetItemIndexEventArgs : XtraItemEventArgs
    {
        public XtraSetItemIndexEventArgs(object rootObject, object owner, object collection, XtraPropertyInfo item, int index, object collectionItem)
            : base(rootObject, owner, collection, item, index)
        {
            CollectionItem = collectionItem;
            NewIndex = index;
        }

        public object CollectionItem { get; private set; }

        public int NewIndex { get; private set; }
    }
}
