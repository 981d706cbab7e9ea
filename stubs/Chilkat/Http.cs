// Stand-in for Chilkat: HTTP GET, HEAD, download and posts over HttpWebRequest, with basic and
// Windows login, an HTTP proxy, redirects and cookies kept in memory between requests.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Chilkat
{
    public class Http : ComponentBase
    {
        private CookieContainer cookies = new CookieContainer();

        public string Login { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string LoginDomain { get; set; } = string.Empty;

        /// <summary>
        /// This stub never reads this flag or NegotiateAuth: any non-empty Login goes out as
        /// credentials for whatever scheme the server asks for. In Chilkat, these flags switch NTLM
        /// and Negotiate login on.
        /// </summary>
        public bool NtlmAuth { get; set; }

        public bool NegotiateAuth { get; set; }

        public string ProxyDomain { get; set; } = string.Empty;

        public int ProxyPort { get; set; }

        public string ProxyLogin { get; set; } = string.Empty;

        public string ProxyPassword { get; set; } = string.Empty;

        /// <summary>The SOCKS settings are kept; System.Net connects through an HTTP proxy only.</summary>
        public string SocksHostname { get; set; } = string.Empty;

        public string SocksUsername { get; set; } = string.Empty;

        public string SocksPassword { get; set; } = string.Empty;

        public int SocksPort { get; set; } = 1080;

        public int SocksVersion { get; set; }

        /// <summary>
        /// This stub only changes the User-Agent, whereas Chilkat also sets other browser-like
        /// default headers.
        /// </summary>
        public bool MimicFireFox { get; set; }

        public bool MimicIE { get; set; }

        /// <summary>
        /// This defaults to false here, so redirects are returned rather than followed; Chilkat
        /// follows them by default.
        /// </summary>
        public bool FollowRedirects { get; set; }

        public string ClientIpAddress { get; set; } = string.Empty;

        /// <summary>"memory" (the only store kept here): cookies live as long as this object.</summary>
        public string CookieDir { get; set; } = string.Empty;

        public bool SendCookies { get; set; }

        public bool SaveCookies { get; set; }

        public void ClearInMemoryCookies()
        {
            cookies = new CookieContainer();
        }

        /// <summary>The body of a GET as text, or null when the request fails.</summary>
        public string QuickGetStr(string url)
        {
            HttpResponse response = Send("GET", url, null, null);
            return Succeeded(response) ? response.BodyStr : null;
        }

        public bool Download(string url, string localPath)
        {
            HttpResponse response = Send("GET", url, null, null);
            return Succeeded(response) && response.SaveBodyBinary(localPath);
        }

        public HttpResponse GetHead(string url)
        {
            return Send("HEAD", url, null, null);
        }

        /// <summary>
        /// Sends the request's verb and path to the host; the parameters go in the query of a GET,
        /// HEAD or DELETE and in the form body otherwise.
        /// </summary>
        public HttpResponse SynchronousRequest(string domain, int port, bool ssl, HttpRequest request)
        {
            string url = string.Format("{0}://{1}:{2}{3}", ssl ? "https" : "http", domain, port, request.Path);
            string parameters = request.EncodedParams();
            bool inQuery = new[] { "GET", "HEAD", "DELETE" }.Contains(request.HttpVerb.ToUpperInvariant());
            if (inQuery && parameters.Length > 0)
            {
                url += (url.Contains("?") ? "&" : "?") + parameters;
            }
            return Send(request.HttpVerb, url, request, inQuery ? null : parameters);
        }

        public HttpResponse PostUrlEncoded(string url, HttpRequest request)
        {
            return Send("POST", url, request, request.EncodedParams());
        }

        private bool Succeeded(HttpResponse response)
        {
            if (response == null)
            {
                return false;
            }
            int status = int.Parse(response.Header.Split(' ')[1]);
            return status < 400 || Fail(response.Header.Split('\r')[0]);
        }

        /// <summary>Sets a header, through its property where System.Net keeps one.</summary>
        private static void SetHeader(HttpWebRequest web, string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "accept": web.Accept = value; break;
                case "content-type": web.ContentType = value; break;
                case "referer": web.Referer = value; break;
                case "user-agent": web.UserAgent = value; break;
                default: web.Headers[name] = value; break;
            }
        }

        /// <summary>Sends one request; a response with an error status is still a response, null is no answer.</summary>
        private HttpResponse Send(string verb, string url, HttpRequest request, string form)
        {
            try
            {
                Uri uri = new Uri(url);
                HttpWebRequest web = (HttpWebRequest)WebRequest.Create(uri);
                web.Method = verb.ToUpperInvariant();
                web.AllowAutoRedirect = FollowRedirects;
                web.CookieContainer = new CookieContainer();
                if (SendCookies)
                {
                    web.CookieContainer.Add(cookies.GetCookies(uri));
                }
                if (!string.IsNullOrEmpty(Login))
                {
                    web.Credentials = new NetworkCredential(Login, Password, LoginDomain);
                }
                web.Proxy = string.IsNullOrEmpty(ProxyDomain) ? null : new WebProxy(ProxyDomain, ProxyPort)
                {
                    Credentials = string.IsNullOrEmpty(ProxyLogin) ? null : new NetworkCredential(ProxyLogin, ProxyPassword)
                };
                if (!string.IsNullOrEmpty(ClientIpAddress))
                {
                    web.ServicePoint.BindIPEndPointDelegate = (point, remote, retries) => new IPEndPoint(IPAddress.Parse(ClientIpAddress), 0);
                }
                web.UserAgent = MimicFireFox ? "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:60.0) Gecko/20100101 Firefox/60.0"
                    : MimicIE ? "Mozilla/5.0 (Windows NT 10.0; WOW64; Trident/7.0; rv:11.0) like Gecko" : "Chilkat/1.0";
                if (request != null)
                {
                    web.ProtocolVersion = request.HttpVersion == "1.0" ? HttpVersion.Version10 : HttpVersion.Version11;
                    foreach (var header in request.Headers)
                    {
                        SetHeader(web, header.Key, header.Value);
                    }
                }
                if (form != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(form);
                    web.ContentType = request.ContentType + (request.SendCharset ? "; charset=utf-8" : string.Empty);
                    web.ContentLength = data.Length;
                    using (Stream stream = web.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)web.GetResponse();
                }
                catch (WebException ex) when (ex.Response is HttpWebResponse)
                {
                    response = (HttpWebResponse)ex.Response;
                }
                using (response)
                using (MemoryStream body = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(body);
                    if (SaveCookies)
                    {
                        cookies.Add(web.CookieContainer.GetCookies(response.ResponseUri));
                    }
                    LastErrorText = string.Empty;
                    return new HttpResponse(response, body.ToArray());
                }
            }
            catch (Exception ex)
            {
                Fail(ex.Message);
                return null;
            }
        }
    }
}
