/*
 * Creates and unlocks a Chilkat SshTunnel that no member exposes.
 */
using Chilkat;

namespace QuabeRa.Proxies
{
    public class SshTunnelItem
    {
        private SshTunnel ssh;

        public SshTunnelItem()
        {
            ssh = new SshTunnel();
            ssh.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
        }
    }
}
