// Stand-in for Chilkat: a crawler of one site over HttpWebRequest and HtmlAgilityPack. The site is
// the host of the first URL added; its links are queued, links elsewhere are outbound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using HtmlAgilityPack;

namespace Chilkat
{
    public class Spider : ComponentBase
    {
        private readonly List<string> unspidered = new List<string>();
        private readonly List<string> spidered = new List<string>();
        private readonly List<string> failed = new List<string>();
        private readonly List<string> outbound = new List<string>();
        private readonly List<string> avoid = new List<string>();
        private readonly List<string> avoidOutbound = new List<string>();
        private readonly List<string> mustMatch = new List<string>();
        private List<string> disallowed;
        private Uri site;
        private string lastUrl;

        public string ProxyDomain { get; set; } = string.Empty;

        public string ProxyLogin { get; set; } = string.Empty;

        public string ProxyPassword { get; set; } = string.Empty;

        public int ProxyPort { get; set; }

        public bool AvoidHttps { get; set; }

        public string CacheDir { get; set; } = string.Empty;

        public bool FetchFromCache { get; set; }

        public bool UpdateCache { get; set; }

        /// <summary>Seconds; 0 keeps System.Net's default.</summary>
        public int ConnectTimeout { get; set; }

        /// <summary>Seconds; 0 keeps System.Net's default.</summary>
        public int ReadTimeout { get; set; }

        /// <summary>Bytes; a larger page fails. 0 sets no limit.</summary>
        public int MaxResponseSize { get; set; }

        public string LastHtml { get; private set; } = string.Empty;

        public string LastHtmlTitle { get; private set; } = string.Empty;

        public string LastHtmlDescription { get; private set; } = string.Empty;

        public string LastHtmlKeywords { get; private set; } = string.Empty;

        public string LastErrorHtml
        {
            get { return "<html><body><pre>" + WebUtility.HtmlEncode(LastErrorText) + "</pre></body></html>"; }
        }

        public string LastErrorXml
        {
            get { return "<error>" + System.Security.SecurityElement.Escape(LastErrorText) + "</error>"; }
        }

        public int NumUnspidered
        {
            get { return unspidered.Count; }
        }

        public int NumSpidered
        {
            get { return spidered.Count; }
        }

        public int NumFailed
        {
            get { return failed.Count; }
        }

        public int NumOutboundLinks
        {
            get { return outbound.Count; }
        }

        public string GetUnspideredUrl(int index)
        {
            return Item(unspidered, index);
        }

        public string GetSpideredUrl(int index)
        {
            return Item(spidered, index);
        }

        public string GetFailedUrl(int index)
        {
            return Item(failed, index);
        }

        public string GetOutboundLink(int index)
        {
            return Item(outbound, index);
        }

        public void AddUnspidered(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                Fail("Not an absolute URL: " + url);
                return;
            }
            if (site == null)
            {
                site = new Uri(uri.GetLeftPart(UriPartial.Authority));
            }
            if (!unspidered.Contains(uri.AbsoluteUri))
            {
                unspidered.Add(uri.AbsoluteUri);
            }
        }

        public void SkipUnspidered(int index)
        {
            if (index >= 0 && index < unspidered.Count)
            {
                unspidered.RemoveAt(index);
            }
        }

        public void AddAvoidPattern(string pattern)
        {
            avoid.Add(pattern);
        }

        public void AddAvoidOutboundLinkPattern(string pattern)
        {
            avoidOutbound.Add(pattern);
        }

        public void AddMustMatchPattern(string pattern)
        {
            mustMatch.Add(pattern);
        }

        public void ClearSpideredUrls()
        {
            spidered.Clear();
        }

        public void ClearFailedUrls()
        {
            failed.Clear();
        }

        public void ClearOutboundLinks()
        {
            outbound.Clear();
        }

        public void SleepMs(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>The site's robots.txt, or an empty string when it has none.</summary>
        public string FetchRobotsText()
        {
            if (site == null)
            {
                Fail("No URL has been added.");
                return string.Empty;
            }
            try
            {
                return Fetch(new Uri(site, "/robots.txt").AbsoluteUri);
            }
            catch (Exception ex)
            {
                Fail(ex.Message);
                return string.Empty;
            }
        }

        /// <summary>Crawls the next queued URL the site's robots.txt allows, queueing its links.</summary>
        public bool CrawlNext()
        {
            if (disallowed == null && site != null)
            {
                disallowed = Disallowed(FetchRobotsText());
            }
            string url = unspidered.FirstOrDefault();
            if (url == null)
            {
                return Fail("No unspidered URLs remain.");
            }
            unspidered.RemoveAt(0);
            if (Crawl(url))
            {
                spidered.Add(url);
                return true;
            }
            failed.Add(url);
            return false;
        }

        public bool RecrawlLast()
        {
            return lastUrl == null ? Fail("Nothing has been crawled.") : Crawl(lastUrl);
        }

        private bool Crawl(string url)
        {
            lastUrl = url;
            string html;
            try
            {
                html = Fetch(url);
            }
            catch (Exception ex)
            {
                return Fail(ex.Message);
            }
            HtmlDocument document = new HtmlDocument();
            document.LoadHtml(html);
            LastHtml = html;
            HtmlNode title = document.DocumentNode.SelectSingleNode("//title");
            LastHtmlTitle = title == null ? string.Empty : WebUtility.HtmlDecode(title.InnerText.Trim());
            LastHtmlDescription = Meta(document, "description");
            LastHtmlKeywords = Meta(document, "keywords");
            foreach (HtmlNode anchor in document.DocumentNode.SelectNodes("//a[@href]") ?? Enumerable.Empty<HtmlNode>())
            {
                Uri link;
                if (Uri.TryCreate(new Uri(url), WebUtility.HtmlDecode(anchor.GetAttributeValue("href", string.Empty)), out link)
                    && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
                {
                    Queue(new UriBuilder(link) { Fragment = string.Empty }.Uri);
                }
            }
            LastErrorText = string.Empty;
            return true;
        }

        private void Queue(Uri link)
        {
            string url = link.AbsoluteUri;
            if (AvoidHttps && link.Scheme == Uri.UriSchemeHttps)
            {
                return;
            }
            if (!string.Equals(link.Authority, site.Authority, StringComparison.OrdinalIgnoreCase))
            {
                if (!outbound.Contains(url) && !avoidOutbound.Any(p => Wildcard.IsMatch(url, p, false)))
                {
                    outbound.Add(url);
                }
                return;
            }
            if (unspidered.Contains(url) || spidered.Contains(url) || failed.Contains(url) || avoid.Any(p => Wildcard.IsMatch(url, p, false))
                || (mustMatch.Count > 0 && !mustMatch.Any(p => Wildcard.IsMatch(url, p, false)))
                || (disallowed != null && disallowed.Any(path => link.AbsolutePath.StartsWith(path))))
            {
                return;
            }
            unspidered.Add(url);
        }

        /// <summary>Gets a page as text, from the cache folder when asked to and kept there when asked to.</summary>
        private string Fetch(string url)
        {
            string cached = string.IsNullOrEmpty(CacheDir) ? null : Path.Combine(CacheDir, Hash(url));
            if (cached != null && FetchFromCache && File.Exists(cached))
            {
                return File.ReadAllText(cached);
            }
            HttpWebRequest web = (HttpWebRequest)WebRequest.Create(url);
            web.Proxy = string.IsNullOrEmpty(ProxyDomain) ? null : new WebProxy(ProxyDomain, ProxyPort)
            {
                Credentials = string.IsNullOrEmpty(ProxyLogin) ? null : new NetworkCredential(ProxyLogin, ProxyPassword)
            };
            if (ConnectTimeout > 0)
            {
                // HttpWebRequest.Timeout bounds the whole GetResponse call, which covers sending
                // the request and waiting for the response headers, not only the connect that
                // Chilkat's ConnectTimeout limits.
                web.Timeout = ConnectTimeout * 1000;
            }
            if (ReadTimeout > 0)
            {
                web.ReadWriteTimeout = ReadTimeout * 1000;
            }
            string html;
            using (WebResponse response = web.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                // Only the declared Content-Length is checked here. A response without that header
                // reports -1 and is read in full, whereas Chilkat fails any page larger than
                // MaxResponseSize.
                if (MaxResponseSize > 0 && response.ContentLength > MaxResponseSize)
                {
                    throw new InvalidOperationException("The page is larger than MaxResponseSize: " + url);
                }
                html = reader.ReadToEnd();
            }
            if (cached != null && UpdateCache)
            {
                Directory.CreateDirectory(CacheDir);
                File.WriteAllText(cached, html);
            }
            return html;
        }

        /// <summary>The paths robots.txt disallows to every user agent.</summary>
        private static List<string> Disallowed(string robots)
        {
            List<string> paths = new List<string>();
            bool everyone = false;
            foreach (string line in robots.Split('\n').Select(l => l.Split('#')[0].Trim()))
            {
                if (line.StartsWith("User-agent:", StringComparison.OrdinalIgnoreCase))
                {
                    everyone = line.Substring(11).Trim() == "*";
                }
                else if (everyone && line.StartsWith("Disallow:", StringComparison.OrdinalIgnoreCase) && line.Length > 9)
                {
                    paths.Add(line.Substring(9).Trim());
                }
            }
            return paths;
        }

        private static string Meta(HtmlDocument document, string name)
        {
            HtmlNode meta = document.DocumentNode.SelectSingleNode("//meta[translate(@name,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')='" + name + "']");
            return meta == null ? string.Empty : WebUtility.HtmlDecode(meta.GetAttributeValue("content", string.Empty));
        }

        private static string Hash(string url)
        {
            using (SHA1 sha = SHA1.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(url))).Replace("-", string.Empty);
            }
        }

        private static string Item(List<string> list, int index)
        {
            return index >= 0 && index < list.Count ? list[index] : null;
        }
    }
}
