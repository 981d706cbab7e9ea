/*
 * Commands of a view model for editing a brand's form: saving with a dirty flag, and showing each
 * kind of editor.
 */
using System.Windows.Forms;
using Brander.BusinessObjects;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Interfaces
{
    public interface IFormViewModel
    {
        bool NeedSave { get; }

        void Save();

        void ShowEditors();

        void ShowHyperlinks();

        void ShowBrowsers();

        void ShowBanners();

        void ShowTextCaptions();
    }   
}
