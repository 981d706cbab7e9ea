using DevExpress.Xpo;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// A Snap report (its layout a Snap document), on the records of a form, with the data sources
    /// its fields show
    /// </summary>
    public class SnapReportObject : ReportObject
    {
        public SnapReportObject(Session session) : base(session)
        {
        }

        private FormObject _FormSource;
        public FormObject FormSource
        {
            get { return _FormSource; }
            set { SetPropertyValue(nameof(FormSource), ref _FormSource, value); }
        }

        [Association("SnapReport-DataSources"), Aggregated]
        public XPCollection<SnapReportDataSourceObject> DataSources
        {
            get { return GetCollection<SnapReportDataSourceObject>(nameof(DataSources)); }
        }
    }
}
