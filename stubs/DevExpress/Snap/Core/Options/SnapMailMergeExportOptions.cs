// Stand-in for DevExpress Snap: what a Snap mail merge runs over: the records and the data source name they
// stand for in the document's fields.
namespace DevExpress.Snap.Core.Options
{
    public class SnapMailMergeExportOptions
    {
        public string DataSourceName { get; set; }

        public object DataSource { get; set; }
    }
}
