using System.ComponentModel;
using System;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.Xpo.DB;
using QuabeRa.Activities.Common;
using QuabeRa.Core.BusinessObjects;
using System.Windows.Forms;
using DevExpress.Printing;
using DevExpress.XtraPrinting;
using DevExpress.ExpressApp.Utils;

namespace QuabeRa.Activities.Document
{
    /// <summary>
    /// Wraps one ReportObject so workflow activities can set its parameters and print it.
    /// </summary>
    [TypeConverter(typeof(SnapReportItemTypeConverter))]
    public sealed class SnapReportItem : MarshalByRefObject
    {
        public ReportObject Report { get; }
        public String SaveResult { get; set; }

        public SnapReportItem(ReportObject document)
        {
            Report = document;
            SaveResult = "";
        }

        public void SetParameter(String name, Object value)
        {
            Report.SetParameter(name, value);
        }

        /// <summary>
        /// Printing goes through the preview helper, not straight to a printer.
        /// </summary>
        public void PrintReport()
        {
            ReportPreviewHelper.Preview(Report);
        }

    }
}
