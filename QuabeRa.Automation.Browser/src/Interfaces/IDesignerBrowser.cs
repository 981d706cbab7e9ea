namespace QuabeRa.Automation.Browser.Interfaces
{
    /// <summary>
    /// [Interface] Browser the designer drives
    /// </summary>
    public interface IDesignerBrowser : IBrowser
    {
    }
}
