/*
 * Gives the tests fixed loopback endpoints and credentials for the mail and FTP servers that
 * .ci/servers starts, a guard that turns a refused connection into a readable failure, and a way
 * to pick an unused port. LocalWebServer uses FreePort to choose its port, registers it with an
 * HttpListener, and serves requests on one background task until it is disposed. Each response
 * body is the string the handler returns, encoded as UTF-8, so a handler can set the status code
 * on the context and still supply the body text.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Enterprise.Tests.Proxies
{
    /// <summary>
    /// The servers .ci/servers starts on 127.0.0.1, and a web server a test owns
    /// </summary>
    internal static class LocalServers
    {
        /// <summary>
        /// LocalWebServer also builds its URL from Host, so its listener prefix and the clients
        /// connecting to it name the same loopback address.
        /// </summary>
        public const string Host = "127.0.0.1";
        public const string User = "tester";
        public const string Password = "secret";
        public const int Imap = 10143;
        public const int Pop3 = 10110;
        public const int Smtp = 10025;
        public const int Ftp = 10021;
        public const string FtpRoot = "/var/lib/enterprise-tests/ftp";

        /// <summary>Fails the test with a clear message when the server on the port is not up.</summary>
        public static void Require(int port)
        {
            // Require only opens and closes a TCP connection and does not speak the server's
            // protocol, so any program holding the port lets it pass.
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(Host, port);
                }
            }
            catch (SocketException)
            {
                // The SocketException becomes an InvalidOperationException whose message points to
                // the script, instead of a bare connection error.
                throw new InvalidOperationException(string.Format("No server on {0}:{1}; run .ci/servers first.", Host, port));
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the operating system pick an unused port; stopping the listener at once
            // leaves that port free for the caller to bind.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// An HTTP server on 127.0.0.1 answering each request with what the handler writes and returns
    /// </summary>
    internal sealed class LocalWebServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public LocalWebServer(Func<HttpListenerContext, string> handler)
        {
            Port = LocalServers.FreePort();
            // HttpListener requires a prefix ending in a slash, so the URL ends in "/", and tests
            // append relative paths such as "a.html" to it.
            Url = string.Format("http://{0}:{1}/", LocalServers.Host, Port);
            listener.Prefixes.Add(Url);
            listener.Start();
            // All requests are handled one after another on this single task, so a slow handler
            // delays the next request.
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        // GetContext blocks until a request arrives; after Dispose closes the
                        // listener it throws, and returning here ends the task.
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // A null from the handler gives an empty body rather than an exception.
                    byte[] body = Encoding.UTF8.GetBytes(handler(context) ?? string.Empty);
                    context.Response.ContentLength64 = body.Length;
                    // A HEAD response still reports the full body length but sends no bytes.
                    if (context.Request.HttpMethod != "HEAD")
                    {
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    context.Response.Close();
                }
            });
        }

        public int Port { get; private set; }

        public string Url { get; private set; }

        public void Dispose()
        {
            // Closing the listener also wakes the blocked GetContext in the serving task, which
            // then exits.
            listener.Close();
        }
    }
}
