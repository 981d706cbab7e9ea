using System;

namespace QuabeRa.Xaf.ModuleBase.Interfaces
{
    /// <summary>
    /// A module of the main window: a control with a caption and a view model
    /// </summary>
    public interface IModule : IDisposable
    {
        string Caption { get; set; }

        object ViewModel { get; }
    }
}
