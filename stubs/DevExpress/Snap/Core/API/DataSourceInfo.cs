// Stand-in for DevExpress Snap: a named data source of a document.
namespace DevExpress.Snap.Core.API
{
    public class DataSourceInfo
    {
        public DataSourceInfo(string dataSourceName, object dataSource)
        {
            DataSourceName = dataSourceName;
            DataSource = dataSource;
        }

        public string DataSourceName { get; private set; }

        /// <summary>The rows; null while the source is named but not bound to data.</summary>
        public object DataSource { get; set; }
    }
}
