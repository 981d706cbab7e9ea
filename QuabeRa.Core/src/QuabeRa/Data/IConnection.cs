namespace QuabeRa.Data
{
    /// <summary>
    /// Names the database a data file is opened as
    /// </summary>
    public interface IConnection
    {
        /// <summary>
        /// The connection string of a data file
        /// </summary>
        /// <param name="path">the data file</param>
        /// <param name="password">its password, or empty</param>
        string GetConnectionString(string path, string password);
    }
}
