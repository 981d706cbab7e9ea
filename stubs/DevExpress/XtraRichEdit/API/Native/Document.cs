// Stand-in for DevExpress RichEdit: a document: paragraphs of text with fields, appending text, RTF and HTML,
// and the values of merge fields.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit.Internal;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>
    /// The content is text whose paragraphs end at '\n'; a field is kept as word processors keep it,
    /// \u0013 code \u0014 result \u0015. A field "MERGEFIELD Name" (or "SNTEXT Name") shows the member
    /// Name of the record it is filled from.
    /// </summary>
    public class Document
    {
        private static readonly Regex FieldPattern = new Regex("\u0013([^\u0014\u0015]*)\u0014([^\u0015]*)\u0015");

        public Document()
        {
            Content = "";
            Fields = new FieldCollection(this);
        }

        internal string Content { get; set; }

        public FieldCollection Fields { get; private set; }

        /// <summary>The content with each field replaced by its result.</summary>
        internal string Results
        {
            get { return FieldPattern.Replace(Content, "$2"); }
        }

        public void AppendText(string text)
        {
            Content += Plain(text);
        }

        public void AppendRtfText(string rtfText)
        {
            Content += RtfContent.Read(rtfText);
        }

        public void AppendHtmlText(string htmlText)
        {
            Content += HtmlContent.Read(htmlText);
        }

        internal static string Plain(string text)
        {
            return (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n');
        }

        /// <summary>
        /// The content with its fields filled for a record (of the named data source) where they
        /// show a value: kept as fields with new results, or replaced by the values.
        /// </summary>
        internal string Evaluate(object record, string recordSource, bool keepFields)
        {
            return FieldPattern.Replace(Content, field =>
            {
                string value = FieldValue(field.Groups[1].Value, record, recordSource);
                if (value == null)
                {
                    return keepFields ? field.Value : field.Groups[2].Value;
                }
                return keepFields ? "\u0013" + field.Groups[1].Value + "\u0014" + value + "\u0015" : value;
            });
        }

        /// <summary>The value a field shows for a record, or null where it shows none.</summary>
        internal virtual string FieldValue(string code, object record, string recordSource)
        {
            string path = MergePath(code);
            return path == null || record == null ? null : Member(record, path);
        }

        /// <summary>The member a MERGEFIELD or SNTEXT field names; null for other fields.</summary>
        internal static string MergePath(string code)
        {
            string[] words = code.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return words.Length > 1 && (words[0] == "MERGEFIELD" || words[0] == "SNTEXT") ? words[1].Trim('"') : null;
        }

        internal static string Member(object record, string name)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(record).Find(name, true);
            return property == null ? null : Format(property.GetValue(record));
        }

        internal static string Format(object value)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}", value);
        }
    }
}
