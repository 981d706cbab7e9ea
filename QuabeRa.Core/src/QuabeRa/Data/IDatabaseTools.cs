namespace QuabeRa.Data
{
    /// <summary>
    /// Maintenance of data files
    /// </summary>
    public interface IDatabaseTools
    {
        /// <summary>
        /// Repairs a data file, which must not be in use
        /// </summary>
        /// <param name="path">the data file</param>
        /// <param name="password">its password, or empty</param>
        void RepairDatabase(string path, string password);
    }
}
