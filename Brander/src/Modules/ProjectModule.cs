/*
 * A document module that edits a SoftwareObject through the ProjectViewModel handed to its base
 * constructor, with a ribbon of commands above a panel that hosts the editing surface. Once the
 * view model is attached, six ribbon items are bound to project commands, and the module listens
 * for property changes. When ViewModelObject changes, a SoftwareControl is filled into the panel,
 * its layout is set from the branding object, and it is initialized with the project. Closing
 * offers to save pending changes, then asks the parent MainViewModel to close the module.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Modules;
using Brander.ViewModels;
using QuabeRa.Xaf.ModuleBase.Utils;
using QuabeRa.Core.BusinessObjects;
using Brander.Builder;
using DevExpress.XtraEditors;
using QuabeRa.Commands;
using QuabeRa.Commands.Interfaces;
using Brander.Commands;
using Brander.Services;
using Brander.BusinessObjects;
using Brander.Controls;

namespace Brander.Modules
{
    public partial class ProjectModule : DocumentModuleBase, IRibbonControl
    {
        /// <summary>
        /// Created in InitializeCommands, which runs when the view model is attached, so it is null
        /// before that.
        /// </summary>
        CommandManager commandManager;

        public ProjectModule()
            : base(new ProjectViewModel())
        {
        }

        protected override void InitializeModule()
        {
            this.InitializeComponent();
        }

        private ProjectViewModel projectViewModel
        {
            get { return (ProjectViewModel)this.ViewModel; }
        }
        private SoftwareObject softwareProject
        {
            get { return projectViewModel.ViewModelObject; }
        }

        private MainViewModel mainViewModel
        {
            // Casts the parent view model, so it throws InvalidCastException if the parent is not
            // a MainViewModel.
            get { return (MainViewModel)((DevExpress.Mvvm.ISupportParentViewModel)projectViewModel).ParentViewModel; }
        }

        protected override void OnViewModelAttached()
        {
            InitializeCommands();
            projectViewModel.PropertyChanged += ProjectViewModel_PropertyChanged;
        }

        protected override void OnParentViewModelAttached()
        {
            base.OnParentViewModelAttached();
        }

        LayoutBuilder builder;
        SoftwareControl softwareControl;

        void ProjectViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of ViewModelObject builds the editing surface, so the panel stays
            // empty until a project object is set.
            if (e.PropertyName == "ViewModelObject")
            {
                this.softwareControl = new SoftwareControl();
                this.softwareControl.Dock = DockStyle.Fill;
                this.controlPanel.Controls.Add(this.softwareControl);

                // The builder takes its layout from the branding service's current object and is
                // kept in a field so OnDisposing can dispose it.
                this.builder = new LayoutBuilder(BrandingService.Instance.BrandingObject);
                this.builder.SetLayout(this.softwareControl.SoftwareLayout, WindowDisplayType.Software);

                this.softwareControl.Initialize(this.softwareProject);
            }
        }

        private void InitializeCommands()
        {
            // The view model's UpdateUI event keeps the ribbon items' enabled states up to date.
            this.commandManager = new CommandManager(this.projectViewModel);
            this.commandManager.Bind(new ProjectSaveCommand(this.projectViewModel), this.iSave);
            this.commandManager.Bind(new ProjectCloseCommand(this.projectViewModel), this.iClose);
            this.commandManager.Bind(new ProjectShowTrialCommand(this.projectViewModel), this.iTrial);
            this.commandManager.Bind(new ProjectRunCommand(this.projectViewModel), this.iRun);
            this.commandManager.Bind(new ProjectBuildCommand(this.projectViewModel), this.iBuildSetup);
            this.commandManager.Bind(new ProjectShowFormsCommand(this.projectViewModel), this.iForms);
        }

        public RibbonControl Ribbon
        {
            get { return ribbonControl; }
        }

        protected override void OnDisposing()
        {
            this.projectViewModel.Dispose();
            ModuleRepository.Unregister(this);
            this.builder.Dispose();
            base.OnDisposing();
        }

        public override void Close()
        {
            // Yes saves before closing and No drops the changes, but in both cases the module is
            // then closed.
            if (this.projectViewModel.NeedSave)
            {
                if (XtraMessageBox.Show("Would you like to save changes before closing?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.projectViewModel.Save();
                }
            }
            mainViewModel.CloseModule(this);
        }

        /// <summary>
        /// Wired in the designer to the Close ribbon item's ItemClick, so that item also goes
        /// through the save prompt in Close.
        /// </summary>
        private void iClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }
    }
}
