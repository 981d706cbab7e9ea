// Stand-in for DevExpress XPO: opens data layers and stores on the XML file a connection string names.
using System.Data;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo
{
    /// <summary>
    /// Any "XpoProvider=...;Data Source=path" connection string (or a bare path) opens the XML file store on
    /// that path; the provider name is not read.
    /// </summary>
    public static class XpoDefault
    {
        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            return new SimpleDataLayer(GetConnectionProvider(connectionString, autoCreateOption));
        }

        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption autoCreateOption)
        {
            return new XmlFileDataStore(connectionString, null, autoCreateOption);
        }

        /// <summary>The store for the path in the connection's ConnectionString; sessions hand out this connection.</summary>
        public static IDataStore GetConnectionProvider(IDbConnection connection, AutoCreateOption autoCreateOption)
        {
            return new XmlFileDataStore(connection.ConnectionString, connection, autoCreateOption);
        }
    }
}
