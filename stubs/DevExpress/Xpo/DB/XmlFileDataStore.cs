// Stand-in for DevExpress XPO: the file store of one data layer: the shared file rows, its create option and its connection.
using System;
using System.Data;
using System.IO;
using DevExpress.Xpo.DB.Helpers;

namespace DevExpress.Xpo.DB
{
    internal class XmlFileDataStore : IDataStore
    {
        /// <summary>
        /// The store for the "Data Source" path of the connection string (the whole string when it has no parts).
        /// A missing file is created on the first commit with DatabaseAndSchema and is an error otherwise.
        /// </summary>
        public XmlFileDataStore(string connectionString, IDbConnection connection, AutoCreateOption option)
        {
            string path = GetPath(connectionString);
            if (option != AutoCreateOption.DatabaseAndSchema && !File.Exists(path))
            {
                throw new FileNotFoundException("The data file does not exist: " + path, path);
            }

            Data = XmlFileData.For(path);
            AutoCreateOption = option;
            Connection = connection ?? new XmlFileConnection(connectionString);
        }

        public XmlFileData Data { get; private set; }

        public AutoCreateOption AutoCreateOption { get; private set; }

        /// <summary>The connection sessions on this store hand out (the caller's, or an XmlFileConnection).</summary>
        public IDbConnection Connection { get; private set; }

        public static string GetPath(string connectionString)
        {
            var parser = new ConnectionStringParser(connectionString);
            string path = parser.PartExists("Data Source") ? parser.GetPartByName("Data Source")
                : (connectionString ?? string.Empty).Contains("=") ? parser.GetPartByName("DataSource") : connectionString;
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("The connection string names no data file: " + connectionString);
            }

            if (Path.DirectorySeparatorChar == '/')
            {
                path = path.Replace('\\', '/');
            }

            return Path.GetFullPath(path);
        }
    }
}
