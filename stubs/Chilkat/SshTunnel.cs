// Stand-in for Chilkat: an SSH tunnel the callers only create and try to unlock; it makes no
// connection.
namespace Chilkat
{
    public class SshTunnel : ComponentBase
    {
    }
}
