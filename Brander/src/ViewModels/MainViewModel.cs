/*
 * Main window view model that keeps at most one project module per project location, reusing a
 * registered module and creating, registering and showing a new one otherwise. Message dialogs are
 * routed to a flyout service that is registered with the main form during service registration.
 * The instance registers itself with the event publisher when constructed and unregisters in
 * Dispose, so Dispose must be called to stop event delivery.
 */
using Brander.Modules;
using System;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Utils;
using QuabeRa.Utils.Events;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Services;
using QuabeRa.Xaf.ModuleBase.Utils;
using QuabeRa.Xaf.ModuleBase.ViewModels;

namespace Brander.ViewModels
{
    public class MainViewModel : MainViewModelBase, IDisposable
    {
        public MainViewModel(IMainForm mainForm)
            : base(mainForm)
        {
            EventPublisher.RegisterListener(this);
        }

        /// <summary>
        /// Looks the module up by the project's Location, so projects sharing a location share one
        /// module; a new module is captioned "Untitled" when Name is null or empty.
        /// </summary>
        public void OpenModule(ProjectObject project)
        {
            IModule module = ModuleRepository.GetForm(project.Location);

            if (module == null)
            {
                module = new ProjectModule();

                if (string.IsNullOrEmpty(project.Name))
                {
                    module.Caption = "Untitled";
                }
                else
                {
                    module.Caption = project.Name;
                }

                // Registering before EnsureModuleViewModel and ShowModule lets a later call for
                // the same location find this module instead of building another.
                ModuleRepository.Register(project.Location, module);
                ViewModelHelper.EnsureModuleViewModel(module, this, project.Location);
            }

            base.ShowModule(module);
        }

        protected override void RegisterServices(IMainForm mainForm)
        {
            // The flyout service is added before the base class registers its own services.
            ServiceContainer.RegisterService(new FlyoutService(mainForm), false);
            base.RegisterServices(mainForm);
        }

        public override DialogResult ShowMessage(UserControl control)
        {
            return GetService<IFlyoutService>().Show(control);
        }

        /// <summary>
        /// Unregistering lets the next OpenModule for the same location build a fresh module.
        /// </summary>
        public override void CloseModule(IModule module)
        {
            ModuleRepository.Unregister(module);
            RaiseModuleClosed(module);
        }

        public override void CloseMessage()
        {
            GetService<IFlyoutService>().Close();
        }

        /// <summary>
        /// The IMainForm given to the constructor must be a Form, or this cast throws.
        /// </summary>
        public void Close()
        {
            ((Form)MainForm).Close();
        }

        public void Dispose()
        {
            EventPublisher.UnregisterListener(this);
        }
    }
}
