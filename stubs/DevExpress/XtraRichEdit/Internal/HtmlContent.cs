// Stand-in for DevExpress RichEdit: HTML in and out of a document's content (paragraphs of text; HtmlAgilityPack
// reads the HTML).
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace DevExpress.XtraRichEdit.Internal
{
    internal static class HtmlContent
    {
        private static readonly string[] Blocks = { "p", "div", "br", "li", "tr", "h1", "h2", "h3", "h4", "h5", "h6", "table", "ul", "ol" };

        internal static string Write(string text)
        {
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body>");
            foreach (string paragraph in text.Split('\n'))
            {
                // Each paragraph is written as a bare p element with no fonts, styles or tables,
                // whereas DevExpress's own HTML export also writes the document's formatting as
                // CSS.
                html.Append("<p>").Append(WebUtility.HtmlEncode(paragraph)).Append("</p>");
            }
            return html.Append("</body></html>").ToString();
        }

        /// <summary>The text of the HTML: a block element (p, div, br, li, ...) stands as a paragraph.</summary>
        internal static string Read(string html)
        {
            HtmlDocument page = new HtmlDocument();
            page.LoadHtml(html ?? "");
            StringBuilder text = new StringBuilder();
            Read(page.DocumentNode, text);
            return text.ToString().TrimEnd('\n');
        }

        private static void Read(HtmlNode node, StringBuilder text)
        {
            bool atStart = text.Length == 0 || text[text.Length - 1] == '\n';
            if (node.NodeType == HtmlNodeType.Text)
            {
                string words = Regex.Replace(HtmlEntity.DeEntitize(node.InnerText), @"\s+", " ");
                text.Append(atStart ? words.TrimStart() : words);
                return;
            }
            if (node.NodeType == HtmlNodeType.Comment || node.Name == "head" || node.Name == "script" || node.Name == "style")
            {
                return;
            }
            bool block = Blocks.Contains(node.Name);
            if (block && !atStart)
            {
                text.Append('\n');
            }
            foreach (HtmlNode child in node.ChildNodes)
            {
                Read(child, text);
            }
            if (block && (node.Name == "br" || text.Length > 0 && text[text.Length - 1] != '\n'))
            {
                text.Append('\n');
            }
        }
    }
}
