namespace QuabeRa.Automation.Browser.Interfaces
{
    /// <summary>
    /// [Interface] Browser without a window
    /// </summary>
    public interface IHeadlessBrowser : IBrowser
    {
    }
}
