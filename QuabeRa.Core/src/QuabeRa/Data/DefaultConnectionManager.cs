using System;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using QuabeRa.Data.Helper;

namespace QuabeRa.Data
{
    /// <summary>
    /// Holds the program's default data file and opens sessions on it
    /// </summary>
    public class DefaultConnectionManager
    {
        private static readonly DefaultConnectionManager instance = new DefaultConnectionManager();
        private IDataLayer dataLayer;
        private UnitOfWork session;

        public static DefaultConnectionManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Makes a data file the default one
        /// </summary>
        /// <param name="path">the data file</param>
        /// <param name="create">true to create the file when it is absent</param>
        public void SetDefaultConnection(string path, bool create)
        {
            dataLayer = ConnectionHelper.GetDataLayer(path, create, string.Empty);
            session = null;
        }

        /// <summary>
        /// The shared session on the default data file
        /// </summary>
        public UnitOfWork GetSession()
        {
            return GetSession(false);
        }

        /// <summary>
        /// A session on the default data file
        /// </summary>
        /// <param name="newSession">true for a session of its own, false for the shared one</param>
        public UnitOfWork GetSession(bool newSession)
        {
            if (dataLayer == null)
            {
                throw new InvalidOperationException("No default connection is set.");
            }
            if (newSession)
            {
                return new UnitOfWork(dataLayer);
            }
            return session ?? (session = new UnitOfWork(dataLayer));
        }

        /// <summary>
        /// An object space of its own on the default data file
        /// </summary>
        public IObjectSpace GetObjectSpace()
        {
            return new QuabeRa.Core.Providers.TigerObjectSpace(GetSession(true));
        }
    }
}
