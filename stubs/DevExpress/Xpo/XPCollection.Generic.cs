// Stand-in for DevExpress XPO: the typed collection of persistent objects (queries and association ends).
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public class XPCollection<T> : XPBaseCollection, IList<T>
    {
        /// <summary>All objects of T (and its subclasses) in the session.</summary>
        public XPCollection(Session session)
            : this(session, null)
        {
        }

        public XPCollection(Session session, CriteriaOperator criteria)
            : base(session, typeof(T), criteria)
        {
        }

        internal XPCollection(Session session, PersistentBase owner, XPMemberInfo member)
            : base(session, owner, member)
        {
        }

        public T this[int index]
        {
            get { return (T)Items[index]; }
            set { throw new System.NotSupportedException("Replace an item by Remove and Add."); }
        }

        /// <summary>
        /// Adding an object that belongs to another session is not checked in this stub, unlike
        /// XPO, which throws a SessionMixingException.
        /// </summary>
        public void Add(T newObject)
        {
            AddItem(newObject);
        }

        public bool Remove(T theObject)
        {
            return RemoveItem(theObject);
        }

        public bool Contains(T theObject)
        {
            return Items.Contains(theObject);
        }

        public int IndexOf(T theObject)
        {
            return Items.IndexOf(theObject);
        }

        public void Insert(int index, T theObject)
        {
            ((System.Collections.IList)this).Insert(index, theObject);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            Items.Cast<T>().ToList().CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.Cast<T>().ToList().GetEnumerator();
        }
    }
}
