// Stand-in for DevExpress Snap: a Snap document: a rich text document with data sources and parameters that its
// fields show.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.Snap.Core.API
{
    /// <summary>
    /// Fields: "SNTEXT Parameters.Name" shows a parameter; "SNTEXT Source.Member" the member of each
    /// row of the data source named Source, a paragraph each, or of the record being merged when a
    /// mail merge runs over Source; "SNTEXT Member" that of the record being merged, else of each row
    /// of DataSource.
    /// </summary>
    public class SnapDocument : Document
    {
        public SnapDocument()
        {
            DataSources = new DataSourceInfoCollection();
            Parameters = new List<Parameter>();
        }

        public object DataSource { get; set; }

        public DataSourceInfoCollection DataSources { get; private set; }

        public List<Parameter> Parameters { get; private set; }

        internal override string FieldValue(string code, object record, string recordSource)
        {
            string path = MergePath(code);
            if (path == null)
            {
                return null;
            }
            int dot = path.IndexOf('.');
            string source = dot < 0 ? null : path.Substring(0, dot), member = path.Substring(dot + 1);
            if (source == "Parameters")
            {
                Parameter parameter = Parameters.Find(p => p.Name == member);
                return parameter == null ? null : Format(parameter.Value);
            }
            if (record != null && (source == null || source == recordSource))
            {
                return Member(record, member);
            }
            DataSourceInfo info = source == null ? null : DataSources[source];
            IEnumerable rows = (source == null ? DataSource : info != null ? info.DataSource : null) as IEnumerable;
            return rows == null ? null : string.Join("\n", rows.Cast<object>().Select(row => Member(row, member)));
        }
    }
}
