/*
 * Shared headless browser for the browser tests, backed by two loopback services: a LocalWebServer
 * whose Answer method picks a page by request path, and a raw TCP proxy. The constructor registers
 * and resolves the browser type through TypeRepository. It then sets every option, including the
 * proxy, a cookie folder and a free driver port, and only after that calls Initialize.
 * BrowserCollection makes xUnit build one fixture for every test class in the Browser collection,
 * so they share the browser, its current page and the counters.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Enterprise.Tests.Proxies;
using QuabeRa.Automation.Browser;
using QuabeRa.Automation.Browser.BusinessObjects;
using QuabeRa.Automation.Browser.Interfaces;
using QuabeRa.Utils;
using Xunit;

namespace Enterprise.Tests.AutomationBrowser
{
    /// <summary>
    /// One headless browser for the part's tests, created as the program maps and creates it, with
    /// every setting, on pages a loopback server answers
    /// </summary>
    public sealed class BrowserFixture : IDisposable
    {
        /// <summary>
        /// Test page with a target for every check: elements for each search type, and mouse and
        /// key handlers that append words to the log paragraph. It also has confirm and prompt
        /// dialogs, an iframe, an image whose request is counted, and a script that adds a late
        /// element 500 ms after load.
        /// </summary>
        public const string MainPage = "<html><head><style>#box { color: rgb(255, 0, 0) }</style></head><body>"
            + "<div id='box' class='panel' title='Box'>Box text <span id='first' class='item'>Inside one</span><span class='item'>Inside two</span></div>"
            + "<p class='item'>Outside</p><input id='name' name='name' value='preset' onkeydown='log(event.key)'><input id='off' disabled><input type='checkbox' id='tick' checked>"
            + "<select id='pick'><option>a</option><option selected>b</option></select><table id='grid'><tr><td>cell</td></tr></table>"
            + "<img src='/pixel.png'>"
            + "<button id='btn' onclick=\"log('click')\" ondblclick=\"log('double')\" oncontextmenu=\"log('context'); return false\""
            + " onmousedown=\"log('down')\" onmouseup=\"log('up')\" onmouseover=\"log('over')\">Press</button>"
            + "<div id='source' style='width:40px;height:40px;background:blue'>drag</div>"
            + "<div id='target' onmouseup=\"log('dropped')\" style='width:40px;height:40px;background:green'>drop</div>"
            + "<button id='ask' onclick=\"log(confirm('Sure?'))\">Ask</button><button id='prompt' onclick=\"log(prompt('Name?'))\">Prompt</button>"
            + "<iframe name='inner' id='inner' src='/frame'></iframe><p id='log'></p>"
            + "<script>function log(t) { document.getElementById('log').textContent += t + ' '; }"
            + "setTimeout(function() { var d = document.createElement('p'); d.id = 'late'; document.body.appendChild(d); }, 500);</script></body></html>";

        private readonly LocalWebServer server;
        /// <summary>
        /// Port 0 lets the system choose a free port; the chosen one is read from LocalEndpoint
        /// when the proxy settings are given to the browser.
        /// </summary>
        private readonly TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Incremented with Interlocked so the count stays correct if requests are answered at the
        /// same time; each /two request shows the next number.
        /// </summary>
        private int visits;

        public BrowserFixture()
        {
            Folder = new TempFolder();
            server = new LocalWebServer(Answer);
            proxy.Start();
            // The accept loop runs on a pool thread until Stop in Dispose makes AcceptTcpClient
            // throw.
            Task.Run(() => AnswerThroughProxy());
            TypeRepository.Register<IHeadlessBrowser>(typeof(BrireraHeadlessDesignerBrowser));
            Browser = TypeRepository.GetItem<IHeadlessBrowser>();
            Browser.LoadImages = false;
            Browser.UserAgent = "EnterpriseTest/1.0";
            Browser.CookiePath = Path.Combine(Folder.Path, "profile");
            Browser.WaitTime = 2;
            Browser.Proxy = new ProxyObject { Host = LocalServers.Host, Port = ((IPEndPoint)proxy.LocalEndpoint).Port };
            // The port is free when it is looked up; the first test connects to it to check that
            // the driver listens there.
            Browser.Port = LocalServers.FreePort();
            // Initialize is called only after every setting above has been made.
            Browser.Initialize();
        }

        public IBrowser Browser { get; private set; }

        public TempFolder Folder { get; private set; }

        /// <summary>
        /// Counts requests for the page's image; tests compare it before and after loading a page
        /// to show images stay off.
        /// </summary>
        public int ImageRequests { get; private set; }

        public string Url(string path)
        {
            return server.Url + path;
        }

        private string Answer(HttpListenerContext context)
        {
            context.Response.ContentType = "text/html";
            switch (context.Request.Url.AbsolutePath)
            {
                case "/":
                    return MainPage;
                case "/two":
                    // Echoes the User-Agent and a visit number, so a refresh shows a count one
                    // higher.
                    return string.Format("<p id='agent'>{0}</p><p id='visits'>{1}</p>", context.Request.UserAgent, Interlocked.Increment(ref visits));
                case "/frame":
                    return "<p id='in'>In frame</p>";
                case "/pixel.png":
                    // The counter is all that matters here; an empty body is enough for the
                    // request to be seen.
                    ImageRequests++;
                    return "";
                case "/secret":
                    // Without the expected Basic credentials the answer is 401 with a
                    // WWW-Authenticate challenge, which makes the browser ask for a login.
                    if (context.Request.Headers["Authorization"] != "Basic dGVzdGVyOnNlY3JldA==")
                    {
                        context.Response.StatusCode = 401;
                        context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"test\"");
                        return "denied";
                    }
                    return "<p id='granted'>granted</p>";
                default:
                    context.Response.StatusCode = 404;
                    return "missing";
            }
        }

        /// <summary>A proxy that answers every request itself with the request line it got</summary>
        private void AnswerThroughProxy()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    // Stop in Dispose makes this call throw, which ends the loop and the task.
                    client = proxy.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string request = reader.ReadLine();
                    // Reads and drops header lines up to the blank line, so the whole request has
                    // been read before the answer is written.
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    string body = "<p id='proxied'>" + request + "</p>";
                    // Content-Length is body.Length, a character count, which equals the byte
                    // count because the text is encoded as ASCII. Connection: close and disposing
                    // the client end each connection after one answer.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nConnection: close\r\nContent-Length: "
                        + body.Length + "\r\n\r\n" + body);
                    stream.Write(answer, 0, answer.Length);
                }
            }
        }

        public void Dispose()
        {
            // The browser is closed before the services it talks to and the folder holding its
            // profile are removed.
            Browser.Dispose();
            proxy.Stop();
            server.Dispose();
            Folder.Dispose();
        }
    }

    /// <summary>
    /// DisableParallelization keeps this collection from running beside other collections, as all
    /// its tests drive the one browser.
    /// </summary>
    [CollectionDefinition("Browser", DisableParallelization = true)]
    public class BrowserCollection : ICollectionFixture<BrowserFixture>
    {
    }
}
