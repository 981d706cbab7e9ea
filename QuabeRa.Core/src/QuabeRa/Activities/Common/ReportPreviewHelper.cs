/*
 * Loads a report's stored Snap document into a server with no UI. It copies values from the
 * report's parameter dictionary into the document parameters of the same name, refreshes the
 * fields and sends the laid-out pages to the printer.
 */
using System.IO;
using DevExpress.Snap;
using DevExpress.Snap.Core.API;
using DevExpress.XtraPrinting;
using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Activities.Common
{
    /// <summary>
    /// Shows reports as they print
    /// </summary>
    public static class ReportPreviewHelper
    {
        /// <summary>
        /// Lays the report's layout out with the values given to its parameters and prints it
        /// </summary>
        public static void Preview(ReportObject report)
        {
            SnapDocumentServer server = new SnapDocumentServer();
            // With no Content the server keeps the new empty document it was created with.
            if (report.Content != null)
            {
                server.LoadDocument(new MemoryStream(report.Content), SnapDocumentFormat.Snap);
            }
            foreach (DevExpress.Snap.Core.API.Parameter parameter in server.Document.Parameters)
            {
                object value;
                // Document parameters with no entry in report.Parameters keep their own value;
                // entries that name no document parameter are ignored.
                if (report.Parameters.TryGetValue(parameter.Name, out value))
                {
                    parameter.Value = value;
                }
            }
            // Fields are updated only after the values are set, so fields bound to parameters show
            // the new values.
            server.Document.Fields.Update();
            using (PrintingSystem printingSystem = new PrintingSystem())
            {
                using (PrintableComponentLink link = new PrintableComponentLink(printingSystem))
                {
                    link.Component = server;
                    // CreateDocument builds the pages from the server's document before Print
                    // sends them; the link and printing system are disposed after printing.
                    link.CreateDocument();
                    link.PrintingSystem.Print();
                }
            }
        }
    }
}
