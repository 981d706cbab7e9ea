using System.Collections;
using System.IO;
using DevExpress.Xpo;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// A stored document: its name and its content as RTF. Its members work on the document loaded
    /// from the content, which is written back when the document is saved
    /// </summary>
    public class DocumentObject : TigerObjectBase
    {
        private RichEditDocumentServer server;

        public DocumentObject(Session session) : base(session)
        {
        }

        private string _Name;
        [Size(255)]
        public string Name
        {
            get { return _Name; }
            set { SetPropertyValue(nameof(Name), ref _Name, value); }
        }

        private string _Content;
        [Size(SizeAttribute.Unlimited)]
        public string Content
        {
            get { return _Content; }
            set { SetPropertyValue(nameof(Content), ref _Content, value); }
        }

        /// <summary>
        /// The document worked on, loaded from the content when first used
        /// </summary>
        private RichEditDocumentServer Server
        {
            get
            {
                if (server == null)
                {
                    server = new RichEditDocumentServer();
                    if (!string.IsNullOrEmpty(Content))
                    {
                        server.RtfText = Content;
                    }
                }
                return server;
            }
        }

        [NonPersistent]
        public string HtmlText
        {
            get { return Server.HtmlText; }
            set { Server.HtmlText = value; }
        }

        [NonPersistent]
        public string Text
        {
            get { return Server.Text; }
            set { Server.Text = value; }
        }

        /// <summary>
        /// True once the document is in the data file
        /// </summary>
        public bool Saved
        {
            get { return !Session.IsNewObject(this); }
        }

        public string GetRtfText()
        {
            return Server.RtfText;
        }

        public void SetRtfText(string value)
        {
            Server.RtfText = value;
        }

        /// <summary>
        /// A new document of the same name and content, in a unit of work of its own: it is stored
        /// only when it is saved (SaveAs)
        /// </summary>
        public DocumentObject Duplicate()
        {
            DocumentObject copy = new DocumentObject(new UnitOfWork(Session.DataLayer)) { Name = Name };
            copy.SetRtfText(GetRtfText());
            return copy;
        }

        /// <summary>
        /// Fills the merge fields from the data: one copy of the document for a record, or for each
        /// record of a list, in turn
        /// </summary>
        public void MailMerge(object dataSource)
        {
            server = Merged(dataSource);
        }

        /// <summary>
        /// The text of the document with its merge fields filled from the data
        /// </summary>
        public string MailMergeText(string dataSource)
        {
            return Merged(dataSource).Text;
        }

        private RichEditDocumentServer Merged(object dataSource)
        {
            Server.Options.MailMerge.DataSource = dataSource is IEnumerable && !(dataSource is string) ? dataSource : new ArrayList { dataSource };
            RichEditDocumentServer merged = new RichEditDocumentServer();
            Server.MailMerge(merged.Document);
            return merged;
        }

        /// <summary>
        /// Stores a document that is not in the data file yet: saves it and commits its unit of work
        /// </summary>
        public void SaveAs()
        {
            Save();
            UnitOfWork unitOfWork = Session as UnitOfWork;
            if (unitOfWork != null)
            {
                unitOfWork.CommitChanges();
            }
        }

        public void LoadFile(string fileName)
        {
            Server.LoadDocument(fileName);
        }

        /// <summary>
        /// Saves the document in the format its file's extension names
        /// </summary>
        public void SaveFile(string fileName)
        {
            SaveFile(fileName, DocumentFormat.Undefined);
        }

        public void SaveFile(string fileName, DocumentFormat format)
        {
            Server.SaveDocument(fileName, format);
        }

        public void SavePdf(string fileName)
        {
            using (FileStream stream = File.Open(fileName, FileMode.Create))
            {
                Server.ExportToPdf(stream);
            }
        }

        public void AppendRtfText(string value)
        {
            Server.Document.AppendRtfText(value);
        }

        public void AppendHtmlText(string value)
        {
            Server.Document.AppendHtmlText(value);
        }

        public void AppendText(string value)
        {
            Server.Document.AppendText(value);
        }

        public void Print()
        {
            using (PrintingSystem printingSystem = new PrintingSystem())
            {
                using (PrintableComponentLink link = new PrintableComponentLink(printingSystem))
                {
                    link.Component = Server;
                    link.CreateDocument();
                    link.PrintingSystem.Print();
                }
            }
        }

        protected override void OnSaving()
        {
            base.OnSaving();
            if (server != null)
            {
                Content = server.RtfText;
            }
        }
    }
}
