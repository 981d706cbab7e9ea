using System;

namespace QuabeRa.Utils.Interfaces
{
    /// <summary>
    /// Shows an error to the user
    /// </summary>
    public interface IExceptionHandler
    {
        void ShowError(Exception exception);
    }
}
