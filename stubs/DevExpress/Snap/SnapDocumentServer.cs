// Stand-in for DevExpress Snap: a Snap document server without a window: Snap files (.snx), mail merge, and
// what a rich text server does.
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Snap.Core.API;
using DevExpress.Snap.Core.Options;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Internal;

namespace DevExpress.Snap
{
    /// <summary>
    /// A Snap file here is XML: the names of the data sources (their data is not kept), the
    /// parameters with type and value, and the content as RTF:
    /// <code>
    /// &lt;Snap&gt;&lt;DataSource Name="Customer" /&gt;&lt;Parameter Name="Title" Type="System.String"&gt;value&lt;/Parameter&gt;&lt;Rtf&gt;{\rtf1 ...}&lt;/Rtf&gt;&lt;/Snap&gt;
    /// </code>
    /// </summary>
    public class SnapDocumentServer : RichEditDocumentServer
    {
        public SnapDocumentServer()
            : base(new SnapDocument())
        {
        }

        public new SnapDocument Document
        {
            get { return (SnapDocument)base.Document; }
        }

        public void LoadDocument(Stream stream, SnapDocumentFormat format)
        {
            XElement snap = XDocument.Load(stream).Root;
            foreach (XElement source in snap.Elements("DataSource"))
            {
                Document.DataSources.Add((string)source.Attribute("Name"), null);
            }
            foreach (XElement parameter in snap.Elements("Parameter"))
            {
                Type type = Type.GetType((string)parameter.Attribute("Type"), true);
                Document.Parameters.Add(new Parameter { Name = (string)parameter.Attribute("Name"), Value = TypeDescriptor.GetConverter(type).ConvertFromInvariantString(parameter.Value) });
            }
            RtfText = (string)snap.Element("Rtf");
        }

        /// <summary>Saves a Snap file, whatever the extension.</summary>
        public void SaveDocument(string fileName)
        {
            new XElement("Snap",
                Document.DataSources.Select(source => new XElement("DataSource", new XAttribute("Name", source.DataSourceName))),
                Document.Parameters.Where(parameter => parameter.Value != null).Select(parameter => new XElement("Parameter",
                    new XAttribute("Name", parameter.Name), new XAttribute("Type", parameter.Value.GetType().FullName),
                    TypeDescriptor.GetConverter(parameter.Value).ConvertToInvariantString(parameter.Value))),
                new XElement("Rtf", RtfText)).Save(fileName);
        }

        public SnapMailMergeExportOptions CreateSnapMailMergeExportOptions()
        {
            return new SnapMailMergeExportOptions();
        }

        /// <summary>Appends a copy of the document to the target for each record, its fields filled from the record.</summary>
        public void SnapMailMerge(SnapMailMergeExportOptions options, Document targetDocument)
        {
            MailMerge((IEnumerable)options.DataSource, options.DataSourceName, targetDocument);
        }
    }
}
