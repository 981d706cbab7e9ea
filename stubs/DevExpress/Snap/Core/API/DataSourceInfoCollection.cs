// Stand-in for DevExpress Snap: the named data sources of a document.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.Snap.Core.API
{
    public class DataSourceInfoCollection : Collection<DataSourceInfo>
    {
        /// <summary>The data source of that name, or null.</summary>
        public DataSourceInfo this[string name]
        {
            get { return this.FirstOrDefault(info => info.DataSourceName == name); }
        }

        public void Add(string name, object dataSource)
        {
            Add(new DataSourceInfo(name, dataSource));
        }
    }
}
