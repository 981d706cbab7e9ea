// Stand-in for DevExpress XPO: the connection a file-store session hands out; it names the file and opens nothing.
using System;
using System.Data;
using System.IO;

namespace DevExpress.Xpo.DB
{
    public class XmlFileConnection : IDbConnection
    {
        /// <summary>
        /// The state starts as Open, unlike ADO.NET provider connections, which start Closed; Open,
        /// Close and Dispose only set this field, and no file is opened or locked.
        /// </summary>
        private ConnectionState state = ConnectionState.Open;

        public XmlFileConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public string DataSource
        {
            get { return XmlFileDataStore.GetPath(ConnectionString); }
        }

        public int ConnectionTimeout
        {
            get { return 0; }
        }

        public string Database
        {
            get { return Path.GetFileName(DataSource); }
        }

        public ConnectionState State
        {
            get { return state; }
        }

        public void Open()
        {
            state = ConnectionState.Open;
        }

        public void Close()
        {
            state = ConnectionState.Closed;
        }

        public void Dispose()
        {
            Close();
        }

        public IDbTransaction BeginTransaction()
        {
            throw new NotSupportedException("The XML file store has no SQL transactions; use a Session transaction.");
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            return BeginTransaction();
        }

        public void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("The XML file store has one file per connection.");
        }

        public IDbCommand CreateCommand()
        {
            throw new NotSupportedException("The XML file store runs no SQL commands.");
        }
    }
}
