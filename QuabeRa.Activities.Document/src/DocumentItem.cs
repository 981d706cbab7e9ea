/*
 * Lets workflow activities read, append to, load, save, print and mail-merge a stored rich-text
 * document through one object passed between steps. Most members forward to the DocumentObject.
 * MailMerge(IList) works instead on a RichEditDocumentServer and returns a new item that holds
 * only the merged server. MailMerge(Object) merges a duplicate of the document into a new item.
 * The class derives from MarshalByRefObject, so a caller in another application domain receives a
 * proxy.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Collections;
using System.IO;
using QuabeRa.Core.BusinessObjects;
using System.ComponentModel;
using DevExpress.Xpo;
using QuabeRa.Core.Controllers;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.Xpo.DB;
using QuabeRa.Activities.Common;
using System.Windows.Forms;

namespace QuabeRa.Activities.Document
{
    /// <summary>
    /// Wraps one DocumentObject so workflow activities can pass it between steps; every member
    /// delegates to that object, but for an item built from a bare server, which holds the server
    /// only.
    /// </summary>
    [TypeConverter(typeof(DocumentItemTypeConverter))]
    public sealed partial class DocumentItem : MarshalByRefObject
    {
        /// <summary>
        /// Only the server constructor sets this; the other constructors leave it null.
        /// </summary>
        RichEditDocumentServer server;
        public DocumentObject Document { get; }
        /// <summary>
        /// Starts as an empty string for items built from a document. Nothing in this class writes
        /// it afterwards.
        /// </summary>
        public String SaveResult { get; set; }

        /// <summary>
        /// Builds the item on the template document of a newly created controller, which is cast to
        /// DocumentBaseController.
        /// </summary>
        public DocumentItem()
            : this(((DocumentBaseController)ControllerBase.NewController()).DocumentTemplate)
        {
        }

        public DocumentItem(DocumentObject document)
        {
            Document = document;
            SaveResult = "";
        }
        /// <summary>
        /// Throws when the item was built from a bare server, which leaves Document null.
        /// </summary>
        public string DocumentId
        {
            get { return Document.Id; }
        }
        public DocumentItem(RichEditDocumentServer documentServer)
        {
            server = documentServer;
        }

        /// <summary>
        /// Reads and writes go through the document's GetRtfText and SetRtfText methods rather than
        /// a property.
        /// </summary>
        public String RtfText
        {
            get { return Document.GetRtfText(); }
            set { Document.SetRtfText(value); }
        }

        public String HtmlText
        {
            get { return Document.HtmlText; }
            set { Document.HtmlText = value; }
        }

        public String Text
        {
            get { return Document.Text; }
            set { Document.Text = value; }
        }

        public String MailMergeText(String dataSource)
        {
            return Document.MailMergeText(dataSource);
        }

        public void LoadFile(String fileName)
        {
            Document.LoadFile(fileName);
        }

        /// <summary>
        /// Saved chooses between Save and SaveAs, so a document that has never been saved takes the
        /// SaveAs path.
        /// </summary>
        public void SaveDocumentObject()
        {
            if (Document.Saved)
                Document.Save();
            else
                Document.SaveAs();
        }

        public void SaveFile(String fileName)
        {
            Document.SaveFile(fileName);
        }

        /// <summary>
        /// Translates the activity-facing enum to the rich-edit format, one case per value. A value
        /// not listed here writes no file and raises no error.
        /// </summary>
        public void SaveFile(String fileName, DocumentFormatEnum format)
        {
            switch (format)
            {
                case DocumentFormatEnum.Doc:
                    Document.SaveFile(fileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
                    break;
                case DocumentFormatEnum.ePub:
                    Document.SaveFile(fileName, DevExpress.XtraRichEdit.DocumentFormat.ePub);
                    break;
                case DocumentFormatEnum.Html:
                    Document.SaveFile(fileName, DevExpress.XtraRichEdit.DocumentFormat.Html);
                    break;
                case DocumentFormatEnum.Mht:
                    Document.SaveFile(fileName, DevExpress.XtraRichEdit.DocumentFormat.Mht);
                    break;
                case DocumentFormatEnum.OpenDocument:
                    Document.SaveFile(fileName, DevExpress.XtraRichEdit.DocumentFormat.OpenDocument);
                    break;
                case DocumentFormatEnum.OpenXml:
                    Document.SaveFile(fileName, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                    break;
                case DocumentFormatEnum.PlainText:
                    Document.SaveFile(fileName, DevExpress.XtraRichEdit.DocumentFormat.PlainText);
                    break;
                case DocumentFormatEnum.Rtf:
                    Document.SaveFile(fileName, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                    break;
                case DocumentFormatEnum.WordML:
                    Document.SaveFile(fileName, DevExpress.XtraRichEdit.DocumentFormat.WordML);
                    break;
            }
        }

        public void SavePdf(String fileName)
        {
            Document.SavePdf(fileName);
        }

        public void AppendRtfText(String value)
        {
            Document.AppendRtfText(value);
        }

        public void AppendText(String value)
        {
            Document.AppendText(value);
        }

        public void AppendHtmlText(String value)
        {
            Document.AppendHtmlText(value);
        }
        /// <summary>
        /// Binds items as the held server's mail-merge data source, then merges into the document
        /// of a freshly created server. The result is wrapped in an item that has a server but no
        /// DocumentObject.
        /// </summary>
        public DocumentItem MailMerge(IList items)
        {
            server.Options.MailMerge.DataSource = items;
            RichEditDocumentServer newServer = new RichEditDocumentServer();
            server.MailMerge(newServer.Document);
            return new DocumentItem(newServer);
        }

        /// <summary>
        /// Merges into the object returned by Duplicate instead of this item's document, then wraps
        /// that merged copy in a new item.
        /// </summary>
        public DocumentItem MailMerge(Object dataSource)
        {
            var newDoc = Document.Duplicate();
            newDoc.MailMerge(dataSource);
            return new DocumentItem(newDoc);
        }

        public void PrintDocument()
        {
            Document.Print();
        }
    }
}
