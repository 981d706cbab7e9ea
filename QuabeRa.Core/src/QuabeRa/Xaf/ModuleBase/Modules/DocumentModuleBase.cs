using DevExpress.Mvvm;
using DevExpress.XtraEditors;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.ViewModels;

namespace QuabeRa.Xaf.ModuleBase.Modules
{
    /// <summary>
    /// A module control built around its view model: the control is laid out, then the view
    /// model attached; the parent view model is attached later by ViewModelHelper
    /// </summary>
    public abstract class DocumentModuleBase : XtraUserControl, IModule
    {
        protected DocumentModuleBase(object viewModel)
        {
            ViewModel = viewModel;
            InitializeModule();
            OnViewModelAttached();
        }

        public string Caption { get; set; }

        public object ViewModel { get; private set; }

        protected abstract void InitializeModule();

        protected virtual void OnViewModelAttached()
        {
        }

        protected virtual void OnParentViewModelAttached()
        {
        }

        internal void AttachParentViewModel()
        {
            OnParentViewModelAttached();
        }

        protected virtual void OnDisposing()
        {
        }

        /// <summary>
        /// Closes the module through the main view model
        /// </summary>
        public virtual void Close()
        {
            MainViewModelBase main = ((ISupportParentViewModel)ViewModel).ParentViewModel as MainViewModelBase;
            if (main != null)
            {
                main.CloseModule(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnDisposing();
            }
            base.Dispose(disposing);
        }
    }
}
