// Stand-in for Chilkat: an SSH client's HTTP proxy and SOCKS settings, which is all the callers
// set; it makes no connection.
namespace Chilkat
{
    public class Ssh : ComponentBase
    {
        public string HttpProxyHostname { get; set; } = string.Empty;

        public int HttpProxyPort { get; set; }

        public string HttpProxyUsername { get; set; } = string.Empty;

        public string HttpProxyPassword { get; set; } = string.Empty;

        public string SocksHostname { get; set; } = string.Empty;

        public int SocksPort { get; set; }

        public string SocksUsername { get; set; } = string.Empty;

        public string SocksPassword { get; set; } = string.Empty;
    }
}
