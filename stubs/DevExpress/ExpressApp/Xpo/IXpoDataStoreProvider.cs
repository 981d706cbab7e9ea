// Stand-in for DevExpress XAF: supplies the data store XPO object spaces work on.
using System;
using DevExpress.Xpo.DB;

namespace DevExpress.ExpressApp.Xpo
{
    public interface IXpoDataStoreProvider
    {
        string ConnectionString { get; }

        IDataStore CreateWorkingStore(out IDisposable[] disposableObjects);
    }
}
