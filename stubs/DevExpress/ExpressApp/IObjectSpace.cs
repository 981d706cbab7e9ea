// Stand-in for DevExpress XAF: a unit of work on the application's data, as the server's code uses it.
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Data.Filtering;

namespace DevExpress.ExpressApp
{
    public interface IObjectSpace : IDisposable
    {
        event EventHandler Committed;

        IList GetObjects(Type objectType);

        IList<T> GetObjects<T>();

        int GetObjectsCount(Type objectType, CriteriaOperator criteria);

        object FindObject(Type objectType, CriteriaOperator criteria);

        T FindObject<T>(CriteriaOperator criteria);

        object CreateObject(Type type);

        T CreateObject<T>();

        object GetObjectByKey(Type objectType, object key);

        T GetObjectByKey<T>(object key);

        object GetKeyValue(object obj);

        void SetModified(object obj);

        void Delete(object obj);

        void CommitChanges();

        void Rollback();

        void Refresh();
    }
}
