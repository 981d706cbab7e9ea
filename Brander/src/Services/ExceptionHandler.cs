using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QuabeRa.Utils.Interfaces;

namespace Brander.Services
{
    /// <summary>
    /// Shows an error in a message box
    /// </summary>
    public class ExceptionHandler : IExceptionHandler
    {
        public void ShowError(Exception exception)
        {
            XtraMessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
