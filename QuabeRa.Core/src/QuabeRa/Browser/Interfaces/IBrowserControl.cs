namespace QuabeRa.Browser.Interfaces
{
    /// <summary>
    /// A control that shows a web page
    /// </summary>
    public interface IBrowserControl
    {
        void BrowserLoad(string url);
    }
}
