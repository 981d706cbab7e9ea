/*
 * Runs a small local web server and checks HttpItem and its request and response types against it.
 * The checks cover page fetch and HTML field parsing, file download, header-only requests, form
 * posts with a custom header and cookies, a query sent by host and port, and basic login. Answer
 * chooses each reply from the request path and echoes what the server received, so assertions can
 * compare exact text.
 */
using System.IO;
using System.Net;
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    public class HttpNetworkTests
    {
        /// <summary>
        /// The title and meta tags give GetTitle, GetMetaDescription and GetMetaKeywords each a
        /// known value to find.
        /// </summary>
        private const string Page = "<html><head><title>Local page</title>"
            + "<meta name=\"description\" content=\"A test page\"><meta name=\"keywords\" content=\"one,two\"></head><body>hi</body></html>";

        private static string Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            // Every reply, whatever its path, carries an X-Test header, which the header request
            // reads back.
            context.Response.AddHeader("X-Test", "yes");
            switch (request.Url.AbsolutePath)
            {
                case "/page":
                    return Page;
                case "/echo":
                    // The echo path sets a session cookie. It returns the method, path, query,
                    // body, X-Custom header and Cookie header as one line.
                    context.Response.AppendCookie(new Cookie("session", "abc") { Path = "/" });
                    string body = new StreamReader(request.InputStream).ReadToEnd();
                    return string.Format("{0} {1}?{2} body={3} custom={4} cookie={5}", request.HttpMethod, request.Url.AbsolutePath,
                        request.Url.Query.TrimStart('?'), body, request.Headers["X-Custom"], request.Headers["Cookie"]);
                case "/secret":
                    // A request without the exact expected Authorization value gets 401 with a
                    // Basic challenge. Only a matching request gets "granted".
                    if (request.Headers["Authorization"] != "Basic dGVzdGVyOnNlY3JldA==")
                    {
                        context.Response.StatusCode = 401;
                        context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"test\"");
                        return "denied";
                    }
                    return "granted";
                default:
                    // Unknown paths get 404, for which GetUrlHtml is expected to return null.
                    context.Response.StatusCode = 404;
                    return "missing";
            }
        }

        [Fact]
        public void HttpItemGetsDownloadsPostsAndLogsIn()
        {
            using (LocalWebServer server = new LocalWebServer(Answer))
            using (TempFolder folder = new TempFolder())
            {
                HttpItem http = new HttpItem();
                string html = http.GetUrlHtml(server.Url + "page");
                Assert.Equal(Page, html);
                Assert.Equal("Local page", http.GetTitle(html));
                Assert.Equal("A test page", http.GetMetaDescription(html));
                Assert.Equal("one,two", http.GetMetaKeywords(html));
                Assert.Null(http.GetUrlHtml(server.Url + "nothing"));

                string file = Path.Combine(folder.Path, "page.html");
                Assert.True(http.DownloadFile(server.Url + "page", file));
                Assert.Equal(Page, File.ReadAllText(file));

                HttpResponseItem head = http.GetHeader(server.Url + "page");
                Assert.StartsWith("HTTP/1.1 200", head.ReturnHeader);
                Assert.Equal("yes", head.GetHeaderFieldValue("X-Test"));
                // A header request returns the status line and headers but an empty body.
                Assert.Equal("", head.ReturnHtml);

                HttpRequestItem form = new HttpRequestItem();
                form.AddPostParameter("name", "a b");
                form.AddPostParameter("x", "1");
                form.AddHeader("X-Custom", "v");
                HttpResponseItem posted = http.SendPost(server.Url + "echo", form);
                // The space in "a b" is sent as %20 and the fields are joined with &. No cookie is
                // sent yet, but the response holds the one session cookie the server set.
                Assert.Equal("POST /echo? body=name=a%20b&x=1 custom=v cookie=", posted.ReturnHtml);
                Assert.Equal(1, posted.CookieQuantity);
                Assert.Equal("session", posted.GetIndivCookieName(0));
                Assert.Equal("abc", posted.GetIndivCookieValue(0));

                HttpRequestItem query = new HttpRequestItem();
                query.SetParamFromUrl("/echo?q=1");
                Assert.Equal("1", query.GetParameter("q"));
                // This overload takes host and port, and the path and query come from the request.
                // It arrives as a GET and now carries the session cookie from the earlier
                // response, so HttpItem keeps cookies across calls.
                HttpResponseItem got = http.SendPost(LocalServers.Host, false, server.Port, query);
                Assert.Equal("GET /echo?q=1 body= custom= cookie=session=abc", got.ReturnHtml);
                Assert.True(got.SaveHtml(file));
                Assert.Equal(got.ReturnHtml, File.ReadAllText(file));

                // Without credentials the 401 reply gives null. Setting the login name and
                // password makes the request pass, and a wrong password fails again.
                Assert.Null(http.GetUrlHtml(server.Url + "secret"));
                http.LoginName = "tester";
                http.LoginPassword = "secret";
                Assert.Equal("granted", http.GetUrlHtml(server.Url + "secret"));
                http.LoginPassword = "wrong";
                Assert.Null(http.GetUrlHtml(server.Url + "secret"));
            }
        }
    }
}
