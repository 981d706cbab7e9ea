using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Collections;
using System.IO;
using QuabeRa.Core.BusinessObjects;

namespace QuabeRa.Activities.Document
{
    /// <summary>
    /// Wraps a RichEditDocumentServer, optionally tied to a stored DocumentObject that
    /// SaveDocumentObject writes back to.
    /// </summary>
    public class DocumentItem
    {
        RichEditDocumentServer server;
        DocumentObject documentObject;

        public DocumentItem()
        {
            server = new RichEditDocumentServer();
        }
        public DocumentItem(DocumentObject document)
        {
            documentObject = document;
            server = new RichEditDocumentServer();
        }
        /// <summary>
        /// Throws when the item was built without a DocumentObject, as the server-only and
        /// parameterless constructors leave it null.
        /// </summary>
        public string DocumentId
        {
            get { return documentObject.Id; }
        }
        public DocumentItem(RichEditDocumentServer documentServer)
        {
            server = documentServer;
        }
        public string RtfText
        {
            get { return server.RtfText; }
            set { server.RtfText = value; }
        }
        public string HtmlText
        {
            get { return server.HtmlText; }
            set { server.HtmlText = value; }
        }
        public string Text
        {
            get { return server.Text; }
            set { server.Text = value; }
        }

        public void LoadFile(string path)
        {
            server.LoadDocument(path);
        }
        /// <summary>
        /// Does nothing for items with no DocumentObject; otherwise persists the current content as
        /// RTF.
        /// </summary>
        public void SaveDocumentObject()
        {
            if (documentObject != null)
            {
                documentObject.Content = server.RtfText;
                documentObject.Save();
            }
        }
        /// <summary>
        /// The format comes from the extension; an unrecognised one passes Undefined to
        /// SaveDocument.
        /// </summary>
        public void SaveFile(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new System.Exception("Document path was empty.");
            }
            DocumentFormat format = DocumentHelper.GetDocumentFormat(path);
            server.SaveDocument(path, format);
        }
        /// <summary>
        /// FileMode.Create truncates any existing file at the path.
        /// </summary>
        public void SavePdf(string path)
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
        /// <summary>
        /// Merges into a fresh server and returns it wrapped without a DocumentObject, so the
        /// result cannot be saved back with SaveDocumentObject. The data source stays set on this
        /// server afterwards.
        /// </summary>
        public DocumentItem MailMerge(IList items)
        {
            server.Options.MailMerge.DataSource = items;
            RichEditDocumentServer newServer = new RichEditDocumentServer();
            server.MailMerge(newServer.Document);
            return new DocumentItem(newServer);
        }
        /// <summary>
        /// Wraps the single record in a one-item list because the merge data source must be a list.
        /// </summary>
        public DocumentItem MailMerge(object item)
        {
            ArrayList result = new ArrayList() { item };
            server.Options.MailMerge.DataSource = result;
            RichEditDocumentServer newServer = new RichEditDocumentServer();
            server.MailMerge(newServer.Document);
            return new DocumentItem(newServer);
        }
        public void PrintDocument()
        {
            using (PrintingSystem printingSystem = new PrintingSystem())
            {
                using (PrintableComponentLink link = new PrintableComponentLink(printingSystem))
                {
                    link.Component = server;
                    link.CreateDocument();
                    link.PrintingSystem.Print();
                }
            }
        }
    }
}
