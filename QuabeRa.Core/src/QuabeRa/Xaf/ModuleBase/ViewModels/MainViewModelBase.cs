using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Mvvm;
using QuabeRa.Xaf.ModuleBase.Interfaces;

namespace QuabeRa.Xaf.ModuleBase.ViewModels
{
    /// <summary>
    /// The view model of the main window: which module is shown, and the events the window
    /// places, removes and closes module controls by
    /// </summary>
    public abstract class MainViewModelBase : ViewModelBase
    {
        protected MainViewModelBase(IMainForm mainForm)
        {
            MainForm = mainForm;
            RegisterServices(mainForm);
        }

        /// <summary>Raised with the module as sender when it is shown.</summary>
        public event EventHandler ModuleAdded;

        /// <summary>Raised with the module as sender when another module replaces it.</summary>
        public event EventHandler ModuleRemoved;

        /// <summary>Raised with the module as sender when it is closed.</summary>
        public event EventHandler ModuleClosed;

        public event EventHandler ModuleTransitionCompleted;

        public IMainForm MainForm { get; private set; }

        /// <summary>
        /// The module shown when no other is
        /// </summary>
        public IModule DefaultModule { get; set; }

        public IModule CurrentModule { get; private set; }

        protected virtual void RegisterServices(IMainForm mainForm)
        {
        }

        public abstract DialogResult ShowMessage(UserControl control);

        public abstract void CloseMessage();

        public abstract void CloseModule(IModule module);

        /// <summary>
        /// Shows a module in place of the current one
        /// </summary>
        public void ShowModule(IModule module)
        {
            if (module == null || module == CurrentModule)
            {
                return;
            }
            ISupportTransitions transitions = MainForm as ISupportTransitions;
            if (transitions != null)
            {
                transitions.StartTransition();
            }
            if (CurrentModule != null)
            {
                ModuleRemoved?.Invoke(CurrentModule, EventArgs.Empty);
            }
            CurrentModule = module;
            ModuleAdded?.Invoke(module, EventArgs.Empty);
            if (transitions != null)
            {
                transitions.EndTransition();
            }
            ModuleTransitionCompleted?.Invoke(module, EventArgs.Empty);
        }

        public void ShowMainModule()
        {
            ShowModule(DefaultModule);
        }

        /// <summary>
        /// Tells the window a module is closed, then disposes of it
        /// </summary>
        protected void RaiseModuleClosed(IModule module)
        {
            if (module == CurrentModule)
            {
                CurrentModule = null;
            }
            ModuleClosed?.Invoke(module, EventArgs.Empty);
            module.Dispose();
        }

        /// <summary>
        /// Whether the shown module's view model has changes to save
        /// </summary>
        public bool CheckSave()
        {
            object viewModel = CurrentModule == null ? null : CurrentModule.ViewModel;
            PropertyInfo needSave = viewModel == null ? null : viewModel.GetType().GetProperty("NeedSave");
            return needSave != null && (bool)needSave.GetValue(viewModel);
        }

        /// <summary>
        /// Saves the shown module's view model
        /// </summary>
        public void Save()
        {
            object viewModel = CurrentModule == null ? null : CurrentModule.ViewModel;
            MethodInfo save = viewModel == null ? null : viewModel.GetType().GetMethod("Save", Type.EmptyTypes);
            if (save != null)
            {
                save.Invoke(viewModel, null);
            }
        }
    }
}
