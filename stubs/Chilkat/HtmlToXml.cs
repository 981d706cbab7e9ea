// Stand-in for Chilkat: turns HTML into well-formed XML through HtmlAgilityPack.
using System.IO;

namespace Chilkat
{
    public class HtmlToXml : ComponentBase
    {
        public string Html { get; set; }

        public string ToXml()
        {
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.OptionOutputAsXml = true;
            document.LoadHtml(Html ?? string.Empty);
            using (StringWriter writer = new StringWriter())
            {
                document.Save(writer);
                return writer.ToString();
            }
        }
    }
}
