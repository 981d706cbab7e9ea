// Stand-in for DevExpress XPO: a data layer over one data store.
using System.Data;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo
{
    public class SimpleDataLayer : IDataLayer
    {
        public SimpleDataLayer(IDataStore provider)
        {
            ConnectionProvider = provider;
        }

        public IDataStore ConnectionProvider { get; private set; }

        public IDbConnection Connection
        {
            get
            {
                var store = ConnectionProvider as XmlFileDataStore;
                return store != null ? store.Connection : null;
            }
        }

        public AutoCreateOption AutoCreateOption
        {
            get { return ConnectionProvider.AutoCreateOption; }
        }

        public void Dispose()
        {
        }
    }
}
