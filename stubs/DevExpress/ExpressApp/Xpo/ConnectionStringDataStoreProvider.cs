// Stand-in for DevExpress XAF: supplies the store of the data file a connection string names.
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace DevExpress.ExpressApp.Xpo
{
    public class ConnectionStringDataStoreProvider : IXpoDataStoreProvider
    {
        public ConnectionStringDataStoreProvider(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        public IDataStore CreateWorkingStore(out IDisposable[] disposableObjects)
        {
            disposableObjects = null;
            return XpoDefault.GetConnectionProvider(ConnectionString, AutoCreateOption.SchemaAlreadyExists);
        }
    }
}
