// Stand-in for DevExpress serializing: the written properties of one object, in order.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.Utils.Serializing
{
    public class XtraPropertyInfoCollection : IXtraPropertyCollection
    {
        readonly List<XtraPropertyInfo> items = new List<XtraPropertyInfo>();

        public void Add(XtraPropertyInfo info)
        {
            items.Add(info);
        }

        public XtraPropertyInfo this[int index]
        {
            get { return items[index]; }
        }

        public XtraPropertyInfo this[string name]
        {
            get { return items.Find(i => i.Name == name); }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
