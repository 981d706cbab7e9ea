/*
 * Holds a numeric socket mode paired with its text description.
 */
namespace QuabeRa.Proxies
{
    public struct SocketVersion
    {
        public int Mode;
        public string Description;
    }
}
