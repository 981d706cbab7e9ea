/*
 * Wraps one Chilkat Spider crawler. Callers set the proxy, timeouts, cache and URL patterns, seed
 * URLs with AddUnspider, then call SpiderNextUrl repeatedly. After each crawl, the Last methods
 * describe the page just fetched. The quantity and Get methods expose the spider's lists of
 * spidered, unspidered, failed and outbound URLs. All of this state lives in the one Spider
 * created with the object.
 */
using Chilkat;

namespace QuabeRa.Proxies
{
    public class SpiderItem
    {
        /// <summary>
        /// Created inline and never reassigned, so configuration and crawl lists persist across
        /// calls.
        /// </summary>
        private Spider spider = new Spider();

        public string ProxyDomain
        {
            get { return spider.ProxyDomain; }
            set { spider.ProxyDomain = value; }
        }

        public string ProxyUsername
        {
            get { return spider.ProxyLogin; }
            set { spider.ProxyLogin = value; }
        }

        public string ProxyPassword
        {
            get { return spider.ProxyPassword; }
            set { spider.ProxyPassword = value; }
        }

        public int ProxyPort
        {
            get { return spider.ProxyPort; }
            set { spider.ProxyPort = value; }
        }

        public void AvoidHttps(bool value)
        {
            spider.AvoidHttps = value;
        }

        public void AddUnspider(string url)
        {
            spider.AddUnspidered(url);
        }

        /// <summary>
        /// Besides setting the directory, this turns on both fetching from the cache and updating
        /// it.
        /// </summary>
        public void CacheDir(string directory)
        {
            spider.CacheDir = directory;
            spider.FetchFromCache = true;
            spider.UpdateCache = true;
        }

        /// <summary>
        /// The value passes unchanged to ConnectTimeout, and ReadTimeout below does the same with
        /// its value.
        /// </summary>
        public void SetTimeout(int seconds)
        {
            spider.ConnectTimeout = seconds;
        }

        public string GetLastErrorHtml()
        {
            return spider.LastErrorHtml;
        }

        public string GetLastErrorText()
        {
            return spider.LastErrorText;
        }

        public string GetLastErrorXml()
        {
            return spider.LastErrorXml;
        }

        public string LastHtml()
        {
            return spider.LastHtml;
        }

        public string LastDescription()
        {
            return spider.LastHtmlDescription;
        }

        public string LastKeywords()
        {
            return spider.LastHtmlKeywords;
        }

        public string LastTitle()
        {
            return spider.LastHtmlTitle;
        }

        /// <summary>
        /// size passes unchanged to MaxResponseSize, with no check.
        /// </summary>
        public void SetMaxPageSize(int size)
        {
            spider.MaxResponseSize = size;
        }

        public int FailedPagesQuantity()
        {
            return spider.NumFailed;
        }

        public int OutboundLinkQuantity()
        {
            return spider.NumOutboundLinks;
        }

        public int SpideredQuantity()
        {
            return spider.NumSpidered;
        }

        public int UnspideredQuantity()
        {
            return spider.NumUnspidered;
        }

        public void ReadTimeout(int seconds)
        {
            spider.ReadTimeout = seconds;
        }

        /// <summary>
        /// The avoid and must-match patterns accumulate on the spider, and no member here removes
        /// them.
        /// </summary>
        public void AvoidOutlinkPattern(string pattern)
        {
            spider.AddAvoidOutboundLinkPattern(pattern);
        }

        public void AvoidPattern(string pattern)
        {
            spider.AddAvoidPattern(pattern);
        }

        public void MatchPattern(string pattern)
        {
            spider.AddMustMatchPattern(pattern);
        }

        /// <summary>
        /// The three Clear methods empty only the recorded URL lists. Proxy settings, patterns and
        /// cache settings stay in place.
        /// </summary>
        public void ClearSpideredList()
        {
            spider.ClearSpideredUrls();
        }

        public void ClearFailedList()
        {
            spider.ClearFailedUrls();
        }

        public void ClearLinksList()
        {
            spider.ClearOutboundLinks();
        }

        /// <summary>
        /// Crawls the next URL from the unspidered list, and the bool that CrawlNext returns is
        /// discarded. Use FailedPagesQuantity or GetLastErrorText to learn the outcome.
        /// </summary>
        public void SpiderNextUrl()
        {
            spider.CrawlNext();
        }

        public string GetRobotText()
        {
            return (spider.FetchRobotsText());
        }

        /// <summary>
        /// Indexes are zero-based and bounded by the matching quantity, so GetFailedPage(i) takes i
        /// from 0 to FailedPagesQuantity() - 1. The other Get methods work the same way.
        /// </summary>
        public string GetFailedPage(int index)
        {
            return spider.GetFailedUrl(index);
        }

        public string GetOutboundLink(int index)
        {
            return spider.GetOutboundLink(index);
        }

        public string GetUnspideredUrl(int index)
        {
            return spider.GetUnspideredUrl(index);
        }

        public string GetSpideredUrl(int index)
        {
            return spider.GetSpideredUrl(index);
        }

        /// <summary>
        /// Fetches the most recently crawled URL again and returns Chilkat's success flag.
        /// </summary>
        public bool RecrawlLastUrl()
        {
            return spider.RecrawlLast();
        }

        /// <summary>
        /// Drops the entry at index from the unspidered list without crawling it.
        /// </summary>
        public void SkipUnspideredUrl(int index)
        {
            spider.SkipUnspidered(index);
        }

        /// <summary>
        /// Blocks the calling thread for the given number of milliseconds, for example to pause
        /// between SpiderNextUrl calls.
        /// </summary>
        public void SpiderSleep(int milliseconds) 
        {
            spider.SleepMs(milliseconds);
        }
    }
}
