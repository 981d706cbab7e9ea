namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    /// <summary>
    /// A module that shows a list
    /// </summary>
    public interface IModuleList : IModule
    {
        object ListViewModel { get; }
    }
}
