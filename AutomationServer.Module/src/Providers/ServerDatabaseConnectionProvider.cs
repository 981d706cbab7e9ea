/*
 * Builds XPO data stores over one connection supplied by the caller. Every store method wraps that
 * same connection with AutoCreateOption.None, so none of them creates or alters schema, and each
 * reports no disposable objects, leaving the connection's lifetime to whoever created it.
 */
using System;
using System.Data;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace AutomationServer.Module.Providers {
    public class ServerDatabaseConnectionProvider : IXpoDataStoreProvider {

        IDbConnection connection;

        public ServerDatabaseConnectionProvider(IDbConnection connection) {
            this.connection = connection;
        }

        public string ConnectionString {
            get {
                return connection.ConnectionString;
            }
        }

        public IDataStore CreateSchemaCheckingStore(out IDisposable[] disposableObjects) {
            disposableObjects = null;
            return XpoDefault.GetConnectionProvider(connection, DevExpress.Xpo.DB.AutoCreateOption.None);
        }

        /// <summary>
        /// The allowUpdateSchema argument does not change the result; this overload returns the
        /// same kind of store as the others.
        /// </summary>
        public IDataStore CreateUpdatingStore(bool allowUpdateSchema, out IDisposable[] disposableObjects) {
            disposableObjects = null;
            return XpoDefault.GetConnectionProvider(connection, DevExpress.Xpo.DB.AutoCreateOption.None);
        }

        public IDataStore CreateUpdatingStore(out IDisposable[] disposableObjects) {
            disposableObjects = null;
            return XpoDefault.GetConnectionProvider(connection, DevExpress.Xpo.DB.AutoCreateOption.None);
        }

        public IDataStore CreateWorkingStore(out IDisposable[] disposableObjects) {
            disposableObjects = null;
            return XpoDefault.GetConnectionProvider(connection, DevExpress.Xpo.DB.AutoCreateOption.None);
        }

        /// <summary>
        /// No dictionary is supplied; this property always returns null.
        /// </summary>
        public XPDictionary XPDictionary {
            get {
                return null;
            }
        }
    }
}
