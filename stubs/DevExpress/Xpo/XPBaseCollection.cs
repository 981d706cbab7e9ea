// Stand-in for DevExpress XPO: a list of persistent objects, either a query of a session or one end of an association;
// bound controls are told of every change (IBindingList, as a reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    /// <summary>
    /// Loads on first use. A standalone collection holds the session's objects of its class that fit Criteria;
    /// Add and Remove only change the list, and deleted objects leave it. An association collection holds the
    /// owner's partners; Add and Remove set the child's reference (one-to-many) or add and remove a link
    /// (many-to-many), and the other end follows.
    /// </summary>
    public abstract class XPBaseCollection : IBindingList
    {
        private readonly PersistentBase owner;
        private readonly XPMemberInfo member;
        private List<object> items;
        private CriteriaOperator criteria;

        protected XPBaseCollection(Session session, Type objectType, CriteriaOperator criteria)
        {
            Session = session;
            ObjectClassInfo = XPClassInfo.Get(objectType);
            this.criteria = criteria;
            session.ObjectDeleted += o =>
            {
                if (items != null && items.Remove(o))
                {
                    OnListChanged();
                }
            };
        }

        internal XPBaseCollection(Session session, PersistentBase owner, XPMemberInfo member)
        {
            Session = session;
            ObjectClassInfo = XPClassInfo.Get(member.CollectionElementType);
            this.owner = owner;
            this.member = member;
        }

        public Session Session { get; private set; }

        public XPClassInfo ObjectClassInfo { get; private set; }

        /// <summary>Filters the collection; setting it loads the collection again.</summary>
        public CriteriaOperator Criteria
        {
            get
            {
                return criteria;
            }

            set
            {
                criteria = value;
                Reload();
            }
        }

        /// <summary>Whether the first use loads the objects; a collection that does not starts empty.</summary>
        public bool LoadingEnabled { get; set; } = true;

        public int Count
        {
            get { return Items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        internal bool IsLoaded
        {
            get { return items != null; }
        }

        internal List<object> Items
        {
            get
            {
                if (items == null)
                {
                    var loaded = !LoadingEnabled ? Enumerable.Empty<object>() : owner != null ? Session.LoadAssociation(owner, member) : Session.GetObjects(ObjectClassInfo, null).Cast<object>();
                    items = loaded.Where(o => CriteriaEvaluator.Fit(criteria, o)).ToList();
                }

                return items;
            }
        }

        object IList.this[int index]
        {
            get { return Items[index]; }
            set { throw new NotSupportedException("Replace an item by Remove and Add."); }
        }

        /// <summary>Forgets the loaded objects; the next use loads them again.</summary>
        public void Reload()
        {
            items = null;
            OnListChanged();
        }

        public event ListChangedEventHandler ListChanged;

        private void OnListChanged()
        {
            ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        bool IBindingList.AllowEdit => true;
        bool IBindingList.AllowNew => false;
        bool IBindingList.AllowRemove => true;
        bool IBindingList.IsSorted => false;
        bool IBindingList.SupportsChangeNotification => true;
        bool IBindingList.SupportsSearching => false;
        bool IBindingList.SupportsSorting => false;
        ListSortDirection IBindingList.SortDirection => ListSortDirection.Ascending;
        PropertyDescriptor IBindingList.SortProperty => null;
        void IBindingList.AddIndex(PropertyDescriptor property) { }
        void IBindingList.RemoveIndex(PropertyDescriptor property) { }
        object IBindingList.AddNew() { throw new NotSupportedException(); }
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
        void IBindingList.RemoveSort() { throw new NotSupportedException(); }
        int IBindingList.Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }

        public void RemoveAt(int index)
        {
            RemoveItem(Items[index]);
        }

        public void Clear()
        {
            foreach (var item in Items.ToList())
            {
                RemoveItem(item);
            }
        }

        int IList.Add(object value)
        {
            AddItem(value);
            return Items.IndexOf(value);
        }

        bool IList.Contains(object value)
        {
            return Items.Contains(value);
        }

        int IList.IndexOf(object value)
        {
            return Items.IndexOf(value);
        }

        void IList.Insert(int index, object value)
        {
            AddItem(value);
            Items.Remove(value);
            Items.Insert(Math.Min(index, Items.Count), value);
        }

        void IList.Remove(object value)
        {
            RemoveItem(value);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)Items).CopyTo(array, index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Items.ToList().GetEnumerator();
        }

        internal void AddItem(object item)
        {
            if (Items.Contains(item))
            {
                return;
            }

            Items.Add(item);
            if (owner != null)
            {
                Session.AssociationChanged(owner, member, (PersistentBase)item, true);
            }

            OnListChanged();
        }

        internal bool RemoveItem(object item)
        {
            if (!Items.Remove(item))
            {
                return false;
            }

            if (owner != null)
            {
                Session.AssociationChanged(owner, member, (PersistentBase)item, false);
            }

            OnListChanged();
            return true;
        }

        /// <summary>The other end of the association changed: a loaded list follows without side effects.</summary>
        internal void Follow(object item, bool added)
        {
            if (items == null)
            {
                return;
            }

            if (!added)
            {
                items.Remove(item);
            }
            else if (!items.Contains(item) && CriteriaEvaluator.Fit(criteria, item))
            {
                items.Add(item);
            }

            OnListChanged();
        }
    }
}
