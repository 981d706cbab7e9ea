using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using QuabeRa.Utils;

namespace QuabeRa.Data.Helper
{
    /// <summary>
    /// Opens data files
    /// </summary>
    public static class ConnectionHelper
    {
        /// <summary>
        /// Opens a unit of work on a data file
        /// </summary>
        /// <param name="path">the data file</param>
        /// <param name="create">true to create the file when it is absent; false fails on a missing file</param>
        /// <param name="password">the file's password, or empty</param>
        /// <returns>the unit of work</returns>
        public static UnitOfWork GetSession(string path, bool create, string password)
        {
            return new UnitOfWork(GetDataLayer(path, create, password));
        }

        internal static IDataLayer GetDataLayer(string path, bool create, string password)
        {
            string connectionString = TypeRepository.GetItem<IConnection>().GetConnectionString(path, password);
            return XpoDefault.GetDataLayer(connectionString, create ? AutoCreateOption.DatabaseAndSchema : AutoCreateOption.SchemaAlreadyExists);
        }
    }
}
