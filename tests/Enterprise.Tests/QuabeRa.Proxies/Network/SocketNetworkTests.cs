/*
 * Checks that SocketItem listens on a port that accepts TCP connections, that a second bind to the
 * same port returns false, and that disposing frees the port. It also checks that SshItem's proxy
 * and SOCKS properties read back as they were set, and that SshTunnelItem can be constructed.
 */
using System.Net.Sockets;
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    public class SocketNetworkTests
    {
        /// <summary>
        /// Accepts is true only when a TCP connect succeeds; a refused connection throws
        /// SocketException and yields false.
        /// </summary>
        private static bool Accepts(int port)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(LocalServers.Host, port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void SocketItemListensAndSshItemKeepsItsProxy()
        {
            int port = LocalServers.FreePort();
            SocketItem socket = new SocketItem();
            Assert.True(socket.Listen(port));
            Assert.True(Accepts(port));
            SocketItem taken = new SocketItem();
            // A second SocketItem on a port already in use reports false instead of throwing.
            Assert.False(taken.Listen(port));
            taken.Dispose();
            // Accepting a probe connection while listening does not make the item count as
            // connected.
            Assert.False(socket.IsConnected);
            socket.Dispose();
            // Once the first item is disposed, nothing is listening on the port any more.
            Assert.False(Accepts(port));

            SshItem ssh = new SshItem { ProxyDomainUrl = "proxy.test", ProxyPortAddress = 3128, ProxyLoginName = "p", ProxyLoginPassword = "pw" };
            ssh.SocksDomainUrl = "socks.test";
            ssh.SocksPortAddress = 1080;
            Assert.Equal("proxy.test:3128 p/pw socks.test:1080", string.Format("{0}:{1} {2}/{3} {4}:{5}", ssh.ProxyDomainUrl,
                ssh.ProxyPortAddress, ssh.ProxyLoginName, ssh.ProxyLoginPassword, ssh.SocksDomainUrl, ssh.SocksPortAddress));
            // SshTunnelItem is only constructed; the test just checks that construction does not
            // throw.
            new SshTunnelItem();
        }
    }
}
