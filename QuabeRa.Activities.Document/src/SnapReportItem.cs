/*
 * Loads a stored Snap report into a SnapDocumentServer and lets workflow activities bind its data
 * sources, append content, set parameters, mail-merge records into new documents and export to
 * Snap or PDF. The report constructor keeps the stored object in two fields. The report field
 * supplies the data-source list, session, form-source name and id, and Report is used for
 * parameters and preview. Mail merge returns a new item that holds only a server, so that item has
 * no stored report to bind or merge again.
 */
using DevExpress.Snap;
using DevExpress.Snap.Core.API;
using DevExpress.Snap.Core.Options;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Collections;
using System.IO;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using System.ComponentModel;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.Xpo.DB;
using QuabeRa.Activities.Common;
using System.Windows.Forms;
using DevExpress.ExpressApp.Utils;

namespace QuabeRa.Activities.Document
{
    /// <summary>
    /// Holds a Snap document server, loaded from a stored SnapReportObject or handed in after a
    /// mail merge, and wraps the stored report so workflow activities can set its parameters and
    /// print it.
    /// </summary>
    [TypeConverter(typeof(SnapReportItemTypeConverter))]
    public sealed partial class SnapReportItem : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Holds the loaded or merged document. The text, append, save, PDF and merge members all
        /// read it.
        /// </summary>
        SnapDocumentServer server;
        /// <summary>
        /// Holds the same object as Report but with its Snap-specific type. It is null for items
        /// built from a bare server.
        /// </summary>
        SnapReportObject report;
        public ReportObject Report { get; }
        public String SaveResult { get; set; }

        /// <summary>
        /// Chains to the ReportObject constructor to set Report and SaveResult, then loads the
        /// stored bytes. When Content is null, the server holds a new empty document.
        /// </summary>
        public SnapReportItem(SnapReportObject snapReport)
            : this((ReportObject)snapReport)
        {
            report = snapReport;
            server = new SnapDocumentServer();
            if (snapReport.Content != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    stream.Write(snapReport.Content, 0, snapReport.Content.Length);
                    stream.Flush();
                    // Writing leaves the stream position at the end, so the stream is rewound
                    // before LoadDocument reads it.
                    stream.Seek(0, SeekOrigin.Begin);
                    server.LoadDocument(stream, SnapDocumentFormat.Snap);
                }
            }
        }
        public string SnapReportId
        {
            get { return report.Id; }
        }
        /// <summary>
        /// Used for mail-merge results; report and Report stay null.
        /// </summary>
        public SnapReportItem(SnapDocumentServer snapServer)
        {
            server = snapServer;
        }

        public SnapReportItem(ReportObject document)
        {
            Report = document;
            SaveResult = "";
        }
        public string RtfText
        {
            get { return server.RtfText; }
        }
        public string HtmlText
        {
            get { return server.HtmlText; }
        }
        /// <summary>
        /// Null and empty paths are rejected before the server is asked to save.
        /// </summary>
        public void SaveReport(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new System.Exception("Document path was empty.");
            }
            server.SaveDocument(path);
        }
        /// <summary>
        /// Binds the list to the document and to the export options, using the form source's name,
        /// then updates fields and merges into a fresh server's document. The source server still
        /// has the list as its DataSource afterwards. Returns null when the item has no stored
        /// report.
        /// </summary>
        public SnapReportItem MailMerge(IList items)
        {
            if (report == null)
            {
                return null;
            }
            SnapDocumentServer mailServer = new SnapDocumentServer();
            server.Document.DataSource = items;
            SnapMailMergeExportOptions snapMailOption = server.CreateSnapMailMergeExportOptions();
            snapMailOption.DataSourceName = report.FormSource.Name;
            snapMailOption.DataSource = items;
            server.Document.Fields.Update();
            server.SnapMailMerge(snapMailOption, mailServer.Document);
            return new SnapReportItem(mailServer);
        }
        /// <summary>
        /// Wraps one record in a single-element ArrayList and then follows the same steps as the
        /// list overload, so the merge sees a one-row source. Returns null when the record or the
        /// stored report is null.
        /// </summary>
        public SnapReportItem MailMerge(object item)
        {
            if (report == null || item == null)
            {
                return null;
            }
            ArrayList result = new ArrayList() { item };
            SnapDocumentServer mailServer = new SnapDocumentServer();
            server.Document.DataSource = result;
            SnapMailMergeExportOptions snapMailOption = server.CreateSnapMailMergeExportOptions();
            snapMailOption.DataSourceName = report.FormSource.Name;
            snapMailOption.DataSource = result;
            server.Document.Fields.Update();
            server.SnapMailMerge(snapMailOption, mailServer.Document);
            return new SnapReportItem(mailServer);
        }
        public void CreateReport()
        {
            GetDataSources();
        }
        /// <summary>
        /// FileMode.Create overwrites an existing file at the path or creates a new one.
        /// </summary>
        public void CreatePdf(string path)
        {
            using (FileStream stream = File.Open(path, FileMode.Create))
            {
                server.ExportToPdf(stream);
                stream.Close();
            }
        }
        public void AppendRtfText(string rtf)
        {
            server.Document.AppendRtfText(rtf);
        }
        public void AppendText(string text)
        {
            server.Document.AppendText(text);
        }
        public void AppendHtmlText(string html)
        {
            server.Document.AppendHtmlText(html);
        }
        public void SetParameter(String name, Object value)
        {
            Report.SetParameter(name, value);
        }

        /// <summary>
        /// Passes the stored ReportObject to the preview helper; the server's document is not
        /// handed over.
        /// </summary>
        public void PrintReport()
        {
            ReportPreviewHelper.Preview(Report);
        }

        // get data sources
        void GetDataSources()
        {
            if (report == null)
            {
                return;
            }
            // For each data source the stored report declares, an entry already bound to data is
            // kept, and an entry with no data gets a new collection. A name the document lacks is
            // added. Example: with source A bound and B unbound, only B is filled.
            foreach (ISnapReportDatasource dataSource in report.DataSources)
            {
                if (server.Document.DataSources[dataSource.Name] == null ||
                    server.Document.DataSources[dataSource.Name].DataSource == null)
                {
                    if (server.Document.DataSources[dataSource.Name] != null)
                    {
                        DevExpress.Xpo.XPCollection collection = GetData(dataSource);
                        server.Document.DataSources[dataSource.Name].DataSource = collection;
                    }
                    else
                    {
                        DevExpress.Xpo.XPCollection collection = GetData(dataSource);
                        server.Document.DataSources.Add(dataSource.Name, collection);
                    }
                }
            }
            // Refreshes fields so they render from the newly bound collections.
            server.Document.Fields.Update();
        }
        /// <summary>
        /// Creates an XPCollection in the report's own session for the declared data type, with no
        /// filter criteria.
        /// </summary>
        DevExpress.Xpo.XPCollection GetData(ISnapReportDatasource dataSource)
        {
            return new DevExpress.Xpo.XPCollection(report.Session, dataSource.DataType);
        }

        /// <summary>
        /// Disposes the server and drops the reference.
        /// </summary>
        public void Dispose()
        {
            server?.Dispose();
            server = null;
        }
    }
}
