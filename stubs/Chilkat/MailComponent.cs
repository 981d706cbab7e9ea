// Stand-in for Chilkat: the SOCKS and HTTP proxy settings MailMan and Imap share, handed on to
// MailKit's proxy clients when a connection is made.
using System.Net;
using MailKit.Net.Proxy;

namespace Chilkat
{
    public abstract class MailComponent : ComponentBase
    {
        public string SocksHostname { get; set; } = string.Empty;

        public int SocksPort { get; set; } = 1080;

        public string SocksUsername { get; set; } = string.Empty;

        public string SocksPassword { get; set; } = string.Empty;

        public int SocksVersion { get; set; }

        public string HttpProxyHostname { get; set; } = string.Empty;

        public int HttpProxyPort { get; set; }

        public string HttpProxyUsername { get; set; } = string.Empty;

        public string HttpProxyPassword { get; set; } = string.Empty;

        /// <summary>The proxy the settings name, or null for a direct connection.</summary>
        internal IProxyClient Proxy()
        {
            if (!string.IsNullOrEmpty(SocksHostname) && (SocksVersion == 4 || SocksVersion == 5))
            {
                NetworkCredential socks = string.IsNullOrEmpty(SocksUsername) ? null : new NetworkCredential(SocksUsername, SocksPassword);
                return SocksVersion == 4 ? (IProxyClient)new Socks4Client(SocksHostname, SocksPort, socks) : new Socks5Client(SocksHostname, SocksPort, socks);
            }
            if (!string.IsNullOrEmpty(HttpProxyHostname))
            {
                NetworkCredential http = string.IsNullOrEmpty(HttpProxyUsername) ? null : new NetworkCredential(HttpProxyUsername, HttpProxyPassword);
                return new HttpProxyClient(HttpProxyHostname, HttpProxyPort, http);
            }
            return null;
        }
    }
}
