namespace QuabeRa.Automation.Browser.Interfaces
{
    /// <summary>
    /// [Interface] Browser that runs automation steps
    /// </summary>
    public interface IAutomationBrowser
    {
    }
}
