using DevExpress.Xpo;
using QuabeRa.Data.Helper;

namespace QuabeRa.Data.VistaDb
{
    /// <summary>
    /// The data files of the platform (.brirera): their connection strings and maintenance
    /// </summary>
    public class VistaConnection : IConnection, IDatabaseTools
    {
        public string GetConnectionString(string path, string password)
        {
            string connectionString = string.Format("XpoProvider=VistaDB;Data Source={0}", path);
            return string.IsNullOrEmpty(password) ? connectionString : connectionString + ";Password=" + password;
        }

        /// <summary>
        /// Reads the file, which fails on a damaged one, and writes it back
        /// </summary>
        public void RepairDatabase(string path, string password)
        {
            using (UnitOfWork uow = ConnectionHelper.GetSession(path, false, password))
            {
                uow.CommitChanges();
            }
        }
    }
}
