namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    /// <summary>
    /// The main window that shows the modules
    /// </summary>
    public interface IMainForm
    {
    }
}
