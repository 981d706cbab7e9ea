/*
 * Contract for a list view model: create, open, save, refresh, delete and repair items, with the
 * selection state and the bound objects exposed as untyped object properties.
 */
using Brander.BusinessObjects;
using Brander.Services;
using DevExpress.XtraLayout.Customization;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Interfaces
{
    public interface IListViewModel
    {
        void New();

        void Open();

        void OpenDetail();

        void Save();

        bool NeedSave { get; }

        void Refresh();

        void Delete();

        void Repair();

        bool IsItemSelected { get; }

        object SelectedItem { get; set; }

        object ViewModelObjects { get; set; }
    }
}
