/*
 * Crawls a small site served by LocalWebServer and checks what SpiderItem collects: title, meta
 * description and keywords, the robots.txt text, queued, spidered and failed URLs, and outbound
 * links. The home page links to two reachable pages, a page barred by robots.txt, one barred by an
 * avoid pattern, a missing page, and two outside hosts, one of them barred by an outlink pattern.
 * A second spider with a match pattern checks that only matching links get queued.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    public class SpiderNetworkTests
    {
        /// <summary>
        /// Disallows /private/ for every agent, so p.html must never be queued.
        /// </summary>
        private const string Robots = "User-agent: *\nDisallow: /private/\n";

        /// <summary>
        /// Any path not listed sets status 404 before returning its body, which is how missing.html
        /// ends up in the failed list.
        /// </summary>
        private static string Site(HttpListenerContext context)
        {
            switch (context.Request.Url.AbsolutePath)
            {
                case "/robots.txt":
                    return Robots;
                case "/":
                    return "<html><head><title>Home</title><meta name=\"description\" content=\"Start page\">"
                        + "<meta name=\"keywords\" content=\"home,start\"></head><body>"
                        + "<a href=\"a.html\">a</a> <a href=\"/b.html#top\">b</a> <a href=\"/private/p.html\">p</a>"
                        + "<a href=\"/skip/s.html\">s</a> <a href=\"/missing.html\">m</a>"
                        + "<a href=\"http://outside.invalid/x\">out</a> <a href=\"http://ignored.invalid/\">ignored</a></body></html>";
                case "/a.html":
                    return "<html><head><title>A</title></head><body><a href=\"/\">home</a><a href=\"b.html\">b</a></body></html>";
                case "/b.html":
                    return "<html><head><title>B</title></head><body>end</body></html>";
                default:
                    context.Response.StatusCode = 404;
                    return "missing";
            }
        }

        /// <summary>
        /// Urls reads an indexed getter from 0 to count-1 into a list, so whole sequences can be
        /// compared in order.
        /// </summary>
        private static List<string> Urls(int count, System.Func<int, string> get)
        {
            return Enumerable.Range(0, count).Select(get).ToList();
        }

        [Fact]
        public void SpiderItemCrawlsLocalSite()
        {
            using (LocalWebServer server = new LocalWebServer(Site))
            {
                SpiderItem spider = new SpiderItem();
                spider.AddUnspider(server.Url);
                spider.AvoidPattern("*/skip/*");
                spider.AvoidOutlinkPattern("*ignored.invalid*");
                spider.SpiderNextUrl();
                Assert.Equal("Home", spider.LastTitle());
                Assert.Equal("Start page", spider.LastDescription());
                Assert.Equal("home,start", spider.LastKeywords());
                Assert.Equal(Robots, spider.GetRobotText());
                // After the home page the queue holds a, b and missing, with b's "#top" fragment
                // removed. The private page, the skip page and both outside links are not queued.
                Assert.Equal(new[] { server.Url + "a.html", server.Url + "b.html", server.Url + "missing.html" },
                    Urls(spider.UnspideredQuantity(), spider.GetUnspideredUrl));

                // The cap of 10 stops an endless loop. a.html links back to pages already known,
                // so the queue empties after three more fetches.
                for (int i = 0; i < 10 && spider.UnspideredQuantity() > 0; i++)
                {
                    spider.SpiderNextUrl();
                }
                // Spidered URLs appear in fetch order; missing.html is not among them, because it
                // goes to the failed list instead.
                Assert.Equal(new[] { server.Url, server.Url + "a.html", server.Url + "b.html" },
                    Urls(spider.SpideredQuantity(), spider.GetSpideredUrl));
                Assert.Equal(new[] { server.Url + "missing.html" }, Urls(spider.FailedPagesQuantity(), spider.GetFailedPage));
                // Only the outside.invalid link is kept, because the outlink pattern drops the
                // ignored.invalid host.
                Assert.Equal(new[] { "http://outside.invalid/x" }, Urls(spider.OutboundLinkQuantity(), spider.GetOutboundLink));

                SpiderItem narrow = new SpiderItem();
                narrow.AddUnspider(server.Url);
                narrow.MatchPattern("*/b.html");
                narrow.SpiderNextUrl();
                Assert.Equal(new[] { server.Url + "b.html" }, Urls(narrow.UnspideredQuantity(), narrow.GetUnspideredUrl));
            }
        }
    }
}
