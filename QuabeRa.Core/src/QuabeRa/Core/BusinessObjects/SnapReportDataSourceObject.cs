using System;
using DevExpress.Xpo;
using QuabeRa.Core.Interfaces;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// A data source of a Snap report: the records of one class, under the name its fields use
    /// </summary>
    public class SnapReportDataSourceObject : TigerObjectBase, ISnapReportDatasource
    {
        public SnapReportDataSourceObject(Session session) : base(session)
        {
        }

        private string _Name;
        [Size(150)]
        public string Name
        {
            get { return _Name; }
            set { SetPropertyValue(nameof(Name), ref _Name, value); }
        }

        private Type _DataType;
        public Type DataType
        {
            get { return _DataType; }
            set { SetPropertyValue(nameof(DataType), ref _DataType, value); }
        }

        private SnapReportObject _Report;
        [Association("SnapReport-DataSources")]
        public SnapReportObject Report
        {
            get { return _Report; }
            set { SetPropertyValue(nameof(Report), ref _Report, value); }
        }
    }
}
