// Stand-in for DevExpress XAF: makes XPO object spaces on the working store of a data store provider.
using System;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.Xpo
{
    public class XPObjectSpaceProvider : IObjectSpaceProvider
    {
        private readonly IDataLayer dataLayer;

        public XPObjectSpaceProvider(IXpoDataStoreProvider dataStoreProvider)
        {
            IDisposable[] disposableObjects;
            ConnectionString = dataStoreProvider.ConnectionString;
            dataLayer = new SimpleDataLayer(dataStoreProvider.CreateWorkingStore(out disposableObjects));
        }

        public string ConnectionString { get; private set; }

        public IObjectSpace CreateObjectSpace()
        {
            return new XPObjectSpace(new UnitOfWork(dataLayer));
        }
    }
}
