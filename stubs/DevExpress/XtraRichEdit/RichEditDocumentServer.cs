// Stand-in for DevExpress RichEdit: a document server without a window: its document as text, RTF and
// HTML, files, PDF export and mail merge.
using System;
using System.Collections;
using System.IO;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Internal;

namespace DevExpress.XtraRichEdit
{
    public class RichEditDocumentServer : IPrintable, IDisposable
    {
        private readonly Document document;

        public RichEditDocumentServer()
            : this(new Document())
        {
        }

        protected RichEditDocumentServer(Document document)
        {
            this.document = document;
            Options = new RichEditDocumentServerOptions();
        }

        /// <summary>
        /// Releases nothing in this stub, whereas the DevExpress server's Dispose frees the
        /// resources it holds.
        /// </summary>
        public void Dispose()
        {
        }

        public Document Document
        {
            get { return document; }
        }

        public RichEditDocumentServerOptions Options { get; private set; }

        /// <summary>The plain text: fields show their results, paragraphs end with a line break.</summary>
        public string Text
        {
            get { return document.Results.Replace("\n", "\r\n"); }
            set { document.Content = Document.Plain(value); }
        }

        public string RtfText
        {
            get { return RtfContent.Write(document.Content); }
            set { document.Content = RtfContent.Read(value); }
        }

        public string HtmlText
        {
            get { return HtmlContent.Write(document.Results); }
            set { document.Content = HtmlContent.Read(value); }
        }

        /// <summary>Loads a file in the format its extension names.</summary>
        public void LoadDocument(string fileName)
        {
            string text = File.ReadAllText(fileName);
            switch (FormatOf(fileName, DocumentFormat.Undefined))
            {
                case DocumentFormat.Rtf:
                    RtfText = text;
                    break;
                case DocumentFormat.Html:
                    HtmlText = text;
                    break;
                // Any extension other than .rtf, .htm and .html is read here as plain text, so a
                // .docx or .doc file is not parsed as the DevExpress server would parse it.
                default:
                    Text = text;
                    break;
            }
        }

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            switch (FormatOf(fileName, format))
            {
                case DocumentFormat.Rtf:
                    File.WriteAllText(fileName, RtfText, Encoding.ASCII);
                    break;
                case DocumentFormat.Html:
                    File.WriteAllText(fileName, HtmlText);
                    break;
                case DocumentFormat.PlainText:
                    File.WriteAllText(fileName, Text);
                    break;
                // Formats such as OpenXml, Doc and OpenDocument throw here, while the DevExpress
                // server saves them.
                default:
                    throw new NotSupportedException(string.Format("Saving {0} as {1} is not supported.", fileName, format));
            }
        }

        public void ExportToPdf(Stream stream)
        {
            PdfContent.Write(document.Results, stream);
        }

        /// <summary>Appends a copy of the document to the target for each record of the data source, its merge fields filled.</summary>
        public void MailMerge(Document targetDocument)
        {
            MailMerge((IEnumerable)Options.MailMerge.DataSource, null, targetDocument);
        }

        protected void MailMerge(IEnumerable records, string recordSource, Document targetDocument)
        {
            foreach (object record in records)
            {
                targetDocument.Content += (targetDocument.Content.Length > 0 ? "\n" : "") + document.Evaluate(record, recordSource, false);
            }
        }

        /// <summary>The format given, or else the one the file's extension names (Undefined for another extension).</summary>
        private static DocumentFormat FormatOf(string fileName, DocumentFormat format)
        {
            if (format != DocumentFormat.Undefined)
            {
                return format;
            }
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".rtf":
                    return DocumentFormat.Rtf;
                case ".htm":
                case ".html":
                    return DocumentFormat.Html;
                case ".txt":
                    return DocumentFormat.PlainText;
                default:
                    return DocumentFormat.Undefined;
            }
        }
    }
}
