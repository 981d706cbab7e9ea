using DevExpress.Mvvm;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Modules;

namespace QuabeRa.Xaf.ModuleBase.ViewModels
{
    /// <summary>
    /// Joins a module's view model to the main view model
    /// </summary>
    public static class ViewModelHelper
    {
        /// <summary>
        /// Sets the parent of the module's view model, then its parameter when one is given
        /// </summary>
        public static void EnsureModuleViewModel(this IModule module, object parentViewModel, object parameter = null)
        {
            ((ISupportParentViewModel)module.ViewModel).ParentViewModel = parentViewModel;
            DocumentModuleBase document = module as DocumentModuleBase;
            if (document != null)
            {
                document.AttachParentViewModel();
            }
            if (parameter != null)
            {
                ((ISupportParameter)module.ViewModel).Parameter = parameter;
            }
        }
    }
}
