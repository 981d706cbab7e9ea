/*
 * Wraps a Chilkat Ssh object, unlocked at construction, and exposes only its HTTP proxy and SOCKS
 * proxy settings as read-write properties. No member here connects or authenticates.
 */
using Chilkat;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Proxies
{
    public class SshItem
    {
        private Ssh ssh;

        public SshItem()
        {
            ssh = new Ssh();
            ssh.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
        }

        /// <summary>
        /// Each property maps straight onto the Ssh object, so reading one returns the value
        /// Chilkat currently holds.
        /// </summary>
        public string ProxyDomainUrl
        {
            get { return ssh.HttpProxyHostname; }
            set { ssh.HttpProxyHostname = value; }
        }

        public int ProxyPortAddress
        {
            get { return ssh.HttpProxyPort; }
            set { ssh.HttpProxyPort = value; }
        }

        public string ProxyLoginName
        {
            get { return ssh.HttpProxyUsername; }
            set { ssh.HttpProxyUsername = value; }
        }

        public string ProxyLoginPassword
        {
            get { return ssh.HttpProxyPassword; }
            set { ssh.HttpProxyPassword = value; }
        }

        public int SocksPortAddress
        {
            get { return ssh.SocksPort; }
            set { ssh.SocksPort = value; }
        }

        public string SocksDomainUrl
        {
            get { return ssh.SocksHostname; }
            set { ssh.SocksHostname = value; }
        }

        public string SocksLoginName
        {
            get { return ssh.SocksUsername; }
            set { ssh.SocksUsername = value; }
        }

        public string SocksLoginPassword
        {
            get { return ssh.SocksPassword; }
            set { ssh.SocksPassword = value; }
        }
    }
}
