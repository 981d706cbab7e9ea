// Stand-in for DevExpress XPO: the base of persistent objects: session tracking, property values, associations, life-cycle hooks.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    /// <summary>
    /// An object created with a session is tracked by it: a new one gets its auto-generated key and then
    /// AfterConstruction; one the session loads from the store gets neither. Property changes made through
    /// SetPropertyValue mark the object for saving and keep association partners in step.
    /// </summary>
    public abstract class PersistentBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly Dictionary<string, XPBaseCollection> collections = new Dictionary<string, XPBaseCollection>();

        protected PersistentBase(Session session)
        {
            Session = session;
            ClassInfo = XPClassInfo.Get(GetType());
            if (session != null && session.RegisterConstructed(this))
            {
                AfterConstruction();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [Browsable(false)]
        public Session Session { get; private set; }

        [Browsable(false)]
        public XPClassInfo ClassInfo { get; private set; }

        [Browsable(false)]
        public object This
        {
            get { return this; }
        }

        [Browsable(false)]
        public bool IsDeleted { get; internal set; }

        /// <summary>True while the session fills the object from the store.</summary>
        [Browsable(false)]
        public bool IsLoading { get; internal set; }

        /// <summary>Called once for a new object (not for one loaded from the store).</summary>
        public virtual void AfterConstruction()
        {
        }

        public virtual void Save()
        {
            Session.Save(this);
        }

        public virtual void Delete()
        {
            Session.Delete(this);
        }

        public bool Fit(CriteriaOperator criteria)
        {
            return CriteriaEvaluator.Fit(criteria, this);
        }

        protected virtual void OnSaving()
        {
        }

        protected virtual void OnSaved()
        {
        }

        protected virtual void OnDeleting()
        {
        }

        protected virtual void OnDeleted()
        {
        }

        protected virtual void OnLoaded()
        {
        }

        /// <summary>Called after a property changed (not while loading); raises PropertyChanged.</summary>
        protected virtual void OnChanged(string propertyName, object oldValue, object newValue)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            if (EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue))
            {
                return false;
            }

            T oldValue = propertyValueHolder;
            propertyValueHolder = newValue;
            Changed(propertyName, oldValue, newValue);
            return true;
        }

        /// <summary>Keeps the value in the object's own value store (for properties without a backing field).</summary>
        protected bool SetPropertyValue(string propertyName, object newValue)
        {
            object oldValue;
            values.TryGetValue(propertyName, out oldValue);
            if (Equals(oldValue, newValue))
            {
                return false;
            }

            values[propertyName] = newValue;
            Changed(propertyName, oldValue, newValue);
            return true;
        }

        protected T GetPropertyValue<T>(string propertyName)
        {
            object value;
            return values.TryGetValue(propertyName, out value) && value is T ? (T)value : default(T);
        }

        protected object GetPropertyValue(string propertyName)
        {
            object value;
            return values.TryGetValue(propertyName, out value) ? value : null;
        }

        /// <summary>The association collection of the [Association] property with this name, made on first use.</summary>
        protected XPCollection<T> GetCollection<T>(string propertyName) where T : class
        {
            var member = ClassInfo.FindMember(propertyName);
            if (member == null || !member.IsAssociationList)
            {
                throw new System.InvalidOperationException(string.Format("{0}.{1} is not an association collection.", GetType().FullName, propertyName));
            }

            XPBaseCollection collection;
            if (!collections.TryGetValue(member.MemberName, out collection))
            {
                collection = new XPCollection<T>(Session, this, member);
                collections[member.MemberName] = collection;
            }

            return (XPCollection<T>)collection;
        }

        /// <summary>The association collections made so far (those not made have nothing to keep in step).</summary>
        internal IEnumerable<XPBaseCollection> MadeCollections
        {
            get { return collections.Values.ToList(); }
        }

        internal XPBaseCollection MadeCollection(XPMemberInfo member)
        {
            XPBaseCollection collection;
            return collections.TryGetValue(member.MemberName, out collection) ? collection : null;
        }

        internal void ForgetCollections()
        {
            foreach (var collection in collections.Values)
            {
                collection.Reload();
            }
        }

        internal void CallOnSaving()
        {
            OnSaving();
        }

        internal void CallOnSaved()
        {
            OnSaved();
        }

        internal void CallOnDeleting()
        {
            OnDeleting();
        }

        internal void CallOnDeleted()
        {
            OnDeleted();
        }

        internal void CallOnLoaded()
        {
            OnLoaded();
        }

        private void Changed(string propertyName, object oldValue, object newValue)
        {
            if (IsLoading)
            {
                return;
            }

            if (Session != null)
            {
                Session.ObjectChanged(this, propertyName, oldValue, newValue);
            }

            OnChanged(propertyName, oldValue, newValue);
        }
    }
}
