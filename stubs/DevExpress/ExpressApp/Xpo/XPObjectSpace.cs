// Stand-in for DevExpress XAF: an object space over an XPO unit of work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.Xpo
{
    /// <summary>
    /// Each call goes straight to the wrapped unit of work. Committed is raised only after
    /// CommitChanges returns, and Refresh does no more than Rollback.
    /// </summary>
    public class XPObjectSpace : IObjectSpace
    {
        public XPObjectSpace(UnitOfWork unitOfWork)
        {
            Session = unitOfWork;
        }

        public UnitOfWork Session { get; private set; }

        public IList GetObjects(Type objectType)
        {
            return Session.GetObjects(Session.GetClassInfo(objectType), null).Cast<object>().ToList();
        }

        public IList<T> GetObjects<T>()
        {
            return GetObjects(typeof(T)).Cast<T>().ToList();
        }

        public int GetObjectsCount(Type objectType, CriteriaOperator criteria)
        {
            return Session.GetObjects(Session.GetClassInfo(objectType), criteria).Count;
        }

        public object FindObject(Type objectType, CriteriaOperator criteria)
        {
            return Session.FindObject(objectType, criteria);
        }

        public T FindObject<T>(CriteriaOperator criteria)
        {
            return (T)FindObject(typeof(T), criteria);
        }

        public object CreateObject(Type type)
        {
            return Activator.CreateInstance(type, Session);
        }

        public T CreateObject<T>()
        {
            return (T)CreateObject(typeof(T));
        }

        public object GetObjectByKey(Type objectType, object key)
        {
            return Session.GetObjectByKey(objectType, key);
        }

        public T GetObjectByKey<T>(object key)
        {
            return (T)GetObjectByKey(typeof(T), key);
        }

        public object GetKeyValue(object obj)
        {
            return ((PersistentBase)obj).ClassInfo.KeyProperty.GetValue(obj);
        }

        public void SetModified(object obj)
        {
            Session.Save(obj);
        }

        /// <summary>Deletes an object, or each object of a list.</summary>
        public void Delete(object obj)
        {
            IEnumerable objects = obj as IEnumerable;
            foreach (object item in objects == null ? new[] { obj } : objects.Cast<object>().ToArray())
            {
                Session.Delete(item);
            }
        }

        public event EventHandler Committed;

        public void CommitChanges()
        {
            Session.CommitChanges();
            Committed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Drops the changes not committed yet.</summary>
        public void Rollback()
        {
            Session.RollbackTransaction();
        }

        /// <summary>Drops the changes not committed yet, so the objects read next are the stored ones.</summary>
        public void Refresh()
        {
            Rollback();
        }

        public void Dispose()
        {
            Session.Dispose();
        }
    }
}
