// Stand-in for DevExpress RichEdit: PDF export of a document's text through PDFsharp (A4 pages, lines wrapped at
// the margins; the fonts are those PDFsharp ships).
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;

namespace DevExpress.XtraRichEdit.Internal
{
    internal class PdfContent
    {
        private const double Margin = 56;
        private readonly PdfDocument pdf = new PdfDocument();
        private readonly XFont font;
        private XGraphics graphics;
        private double y;

        static PdfContent()
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            }
        }

        private PdfContent()
        {
            font = new XFont("Arial", 11);
            NewPage();
        }

        internal static void Write(string text, Stream stream)
        {
            PdfContent content = new PdfContent();
            foreach (string paragraph in text.Split('\n'))
            {
                content.WriteParagraph(paragraph);
            }
            content.graphics.Dispose();
            content.pdf.Save(stream, false);
        }

        private void WriteParagraph(string paragraph)
        {
            double width = graphics.PageSize.Width - 2 * Margin;
            string line = "";
            foreach (string word in paragraph.Split(' '))
            {
                string longer = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && graphics.MeasureString(longer, font).Width > width)
                {
                    WriteLine(line);
                    line = word;
                }
                else
                {
                    line = longer;
                }
            }
            WriteLine(line);
        }

        private void WriteLine(string line)
        {
            double height = font.GetHeight();
            if (y + height > graphics.PageSize.Height - Margin)
            {
                graphics.Dispose();
                NewPage();
            }
            // Every line is drawn black and left-aligned in the one 11-point font, with each tab
            // turned into a single space, whereas DevExpress's PDF export lays out the document
            // with its own fonts, formatting and tab stops.
            graphics.DrawString(line.Replace('\t', ' '), font, XBrushes.Black, new XPoint(Margin, y + font.GetHeight() * 0.8));
            y += height;
        }

        private void NewPage()
        {
            PdfPage page = pdf.AddPage();
            page.Size = PdfSharp.PageSize.A4;
            graphics = XGraphics.FromPdfPage(page);
            y = Margin;
        }
    }
}
