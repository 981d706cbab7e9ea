using System;

namespace QuabeRa.Commands.Interfaces
{
    /// <summary>
    /// A view model that tells when the state of its commands may have changed
    /// </summary>
    public interface IUpdateUI
    {
        event EventHandler UpdateUI;
    }
}
