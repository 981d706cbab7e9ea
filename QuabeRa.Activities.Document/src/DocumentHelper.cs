/*
 * Maps a file path's extension to the rich-edit DocumentFormat used to load or save it, and builds
 * the file-dialog filter strings for the same set of extensions. The three static methods share no
 * state. The open filter offers the ten extensions that GetDocumentFormat recognises, under one
 * combined entry and then one entry per format. The save filter lists the same formats without the
 * combined entry.
 */
using DevExpress.XtraRichEdit;
using System.IO;


namespace QuabeRa.Activities.Document
{
    public class DocumentHelper
    {
        public static DocumentFormat GetDocumentFormat(string filePath)
        {
            // Path.GetExtension keeps only the last extension with its dot, so "report.final.Docx"
            // gives ".Docx" and then "DOCX". Uppercasing makes the match ignore case. A path with
            // no extension gives an empty string, which falls to Undefined.
            var extension = Path.GetExtension(filePath).Replace(".", "").ToUpper();
            switch (extension)
            {
                case "DOCX":
                    return DocumentFormat.OpenXml;
                case "RTF":
                    return DocumentFormat.Rtf;
                case "TXT":
                    return DocumentFormat.PlainText;
                case "HTM":
                    return DocumentFormat.Html;
                case "HTML":
                    return DocumentFormat.Html;
                case "MHT":
                    return DocumentFormat.Mht;
                case "ODT":
                    return DocumentFormat.OpenDocument;
                // Any .xml file is treated as WordML, not as general XML.
                case "XML":
                    return DocumentFormat.WordML;
                case "EPUB":
                    return DocumentFormat.ePub;
                case "DOC":
                    return DocumentFormat.Doc;
                // Unknown extensions such as "PDF" or "ODS" return Undefined rather than throwing,
                // so the caller must check for it.
                default:
                    return DocumentFormat.Undefined;
            }
        }
        /// <summary>
        /// Gives label|pattern pairs for a file dialog's Filter. The first pair groups every
        /// supported extension under one label, so all of them show by default.
        /// </summary>
        public static string GetOpenDialogFilter()
        {
            return "All Files (*.*)|*.doc;*.docx;*.epub;*.htm;*.html;*.mht;*.odt;*.txt;*.rtf;*.xml" +
                   "|Microsoft Word Document (*.doc)|*.doc" +
                   "|Microsoft Word 2007 Document (*.docx)|*.docx" +
                   "|Electronic Publication (*.epub)|*.epub" +
                   "|HyperText Markup Language Format (*htm; *.html)|*.htm; *.html" +
                   "|Web Archive, single file (*.mht)|*.mht" +
                   "|OpenDocument Text Document (*.odt)|*.odt" +
                   "|Text Files (*.txt)|*.txt" +
                   "|Rich Text Format (*.rtf)|*.rtf" +
                   "|Word XML Document (*.xml)|*.xml";
        }
        /// <summary>
        /// Has the same pairs as the open filter but without the combined entry. Here dialog
        /// FilterIndex 1 selects .doc and 9 selects .xml.
        /// </summary>
        public static string GetSaveDialogFilter()
        {
            return "Microsoft Word Document (*.doc)|*.doc" +
                   "|Microsoft Word 2007 Document (*.docx)|*.docx" +
                   "|Electronic Publication (*.epub)|*.epub" +
                   "|HyperText Markup Language Format (*htm; *.html)|*.htm; *.html" +
                   "|Web Archive, single file (*.mht)|*.mht" +
                   "|OpenDocument Text Document (*.odt)|*.odt" +
                   "|Text Files (*.txt)|*.txt" +
                   "|Rich Text Format (*.rtf)|*.rtf" +
                   "|Word XML Document (*.xml)|*.xml";
        }
    }
}
