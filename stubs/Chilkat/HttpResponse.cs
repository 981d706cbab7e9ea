// Stand-in for Chilkat: an HTTP response as received: status line and headers, cookies and body.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Chilkat
{
    public class HttpResponse : ComponentBase
    {
        private readonly WebHeaderCollection headers = new WebHeaderCollection();
        private readonly List<Cookie> cookies = new List<Cookie>();
        private readonly byte[] body = new byte[0];
        private readonly string statusLine = string.Empty;

        public HttpResponse()
        {
        }

        internal HttpResponse(HttpWebResponse response, byte[] body)
        {
            this.body = body;
            headers = response.Headers;
            statusLine = string.Format("HTTP/{0} {1} {2}\r\n", response.ProtocolVersion, (int)response.StatusCode, response.StatusDescription);
            Domain = response.ResponseUri.Host;
            foreach (Cookie cookie in response.Cookies)
            {
                cookies.Add(cookie);
            }
            Encoding encoding = Encoding.UTF8;
            try
            {
                if (!string.IsNullOrEmpty(response.CharacterSet))
                {
                    encoding = Encoding.GetEncoding(response.CharacterSet);
                }
            }
            catch (System.ArgumentException)
            {
            }
            BodyStr = encoding.GetString(body);
        }

        public string BodyStr { get; private set; } = string.Empty;

        public string Domain { get; private set; } = string.Empty;

        /// <summary>The status line and the header fields.</summary>
        public string Header
        {
            get { return statusLine + headers; }
        }

        public int NumHeaderFields
        {
            get { return headers.Count; }
        }

        public string GetHeaderField(string name)
        {
            return headers[name];
        }

        public string GetHeaderName(int index)
        {
            return index >= 0 && index < headers.Count ? headers.GetKey(index) : null;
        }

        public string GetHeaderValue(int index)
        {
            return index >= 0 && index < headers.Count ? headers.Get(index) : null;
        }

        public int NumCookies
        {
            get { return cookies.Count; }
        }

        public string GetCookieName(int index)
        {
            return Cookie(index) == null ? null : cookies[index].Name;
        }

        public string GetCookieValue(int index)
        {
            return Cookie(index) == null ? null : cookies[index].Value;
        }

        public string GetCookieDomain(int index)
        {
            return Cookie(index) == null ? null : cookies[index].Domain;
        }

        /// <summary>The expiry in RFC 1123 form, or empty for a session cookie.</summary>
        public string GetCookieExpiresStr(int index)
        {
            if (Cookie(index) == null)
            {
                return null;
            }
            return cookies[index].Expires == System.DateTime.MinValue ? string.Empty : cookies[index].Expires.ToUniversalTime().ToString("r");
        }

        public bool SaveBodyBinary(string path)
        {
            return Try(() => File.WriteAllBytes(path, body));
        }

        private Cookie Cookie(int index)
        {
            return index >= 0 && index < cookies.Count ? cookies[index] : null;
        }
    }
}
