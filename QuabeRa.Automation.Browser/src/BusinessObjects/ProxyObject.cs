namespace QuabeRa.Automation.Browser.BusinessObjects
{
    /// <summary>
    /// The proxy server the browser sends its requests through.
    /// </summary>
    public class ProxyObject
    {
        /// <summary>
        /// Proxy host name or address
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        /// Proxy port
        /// </summary>
        public int Port { get; set; }
    }
}
