/*
 * Hosts the ribbon shell that shows one module at a time. The constructor creates a MainViewModel,
 * builds the designer controls, applies branding and registers for published events. The view
 * model raises ModuleAdded, ModuleRemoved and ModuleClosed with the module's control as sender.
 * The handlers here dock that control into ModuleContainer, merge or unmerge its ribbon, keep one
 * navigation item per module instance (tagged with that instance) and set the window caption.
 * Clicking a navigation item hands its tagged module back to viewModel.ShowModule. The list module
 * is the default and is bound to the designer's Home item.
 */
using Brander.Configuration;
using Brander.Interfaces;
using Brander.Services;
using Brander.ViewModels;
using DevExpress.LookAndFeel;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Scrolling;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QuabeRa.Core;
using QuabeRa.Utils;
using QuabeRa.Xaf.ModuleBase.Controls;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.ViewModels;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data;
using QuabeRa.Utils.Events;
using DevExpress.Utils.Animation;
using System.Drawing;
using QuabeRa.Installation;
using Brander.Modules;

namespace Brander
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm, IMainForm, ISupportTransitions, IRibbonControl, IEventListener<SaveObjectEvent>
    {
        /// <summary>
        /// Created in InitViewModel, which must run before InitializeWindow, because
        /// InitializeWindow passes this view model to the list module and asks it to show that
        /// module.
        /// </summary>
        protected MainViewModel viewModel;
        /// <summary>
        /// Default module, shown at start and reached through the first navigation item; its type
        /// also marks which modules get no extra navigation item.
        /// </summary>
        protected IModuleList listModule;

        public MainForm()
        {
            // Runs first so the module event handlers are attached before InitializeWindow asks
            // the view model to show the list module.
            InitViewModel();
            InitializeWindow();

            // Branding is applied only after InitializeComponent has created the controls, because
            // it works on this form; the footer link text comes from the same service.
            BrandingService.Instance.Brand(this);
            iFooterLink.EditValue = BrandingService.Instance.Footer;
            // A footer click opens the branding footer address through repositoryFooterLink_Click.
            repositoryFooter.Click +=repositoryFooterLink_Click;

            // subscribe to MessageSent events
            EventPublisher.RegisterListener(this);
        }

        #region ViewModel

        /// <summary>
        /// Основной ViewModel формы
        /// </summary>
        private void InitViewModel()
        {
            // The view model receives this form itself, which it can reach through the interfaces
            // the form implements.
            viewModel = new MainViewModel(this);
            viewModel.ModuleAdded += OnModuleAdded;
            viewModel.ModuleRemoved += OnModuleRemoved;
            viewModel.ModuleClosed += viewModel_ModuleClosed;
            viewModel.ModuleTransitionCompleted += OnModuleTransitionCompleted;
        }

        #endregion

        #region IRibbonControl Members

        /// <summary>
        /// Implemented explicitly, so the designer ribbon is exposed only through an IRibbonControl
        /// reference.
        /// </summary>
        DevExpress.XtraBars.Ribbon.RibbonControl IRibbonControl.Ribbon
        {
            get { return this.ribbon; }
        }

        #endregion

        #region Window Initialization

        /// <summary>
        /// Инициализация MainWindow
        /// </summary>
        private void InitializeWindow()
        {
            // Creates the designer controls; every step below touches pageHelp, officeNavigation
            // or ModuleContainer and needs them to exist.
            InitializeComponent();

            //отключение help если его путь не прописан в файле конфига
            if (string.IsNullOrEmpty(BrandingService.Instance.BrandingObject.HelpUrl))
            {
                // With no help address configured, the whole Help page is hidden, so the Help
                // button that calls ShowHelpUrl is not offered.
                pageHelp.Visible = false;
            }


            officeNavigation.ItemClick += officeNavigation_ItemClick;

            //Установка дефолтного ModuleContainer, его baseModule
            listModule = new ListModule();
            // Makes sure the list module has its view model before that view model's parent is set
            // on the next line.
            ViewModelHelper.EnsureModuleViewModel(listModule, viewModel);
            ((ISupportParentViewModel)listModule.ListViewModel).ParentViewModel = viewModel;

            // Binds the designer's Home item to the list module; Items[0] relies on navHome being
            // the only item the designer adds.
            officeNavigation.Items[0].Tag = listModule;
            // AddNavigation compares against this module's type, so no module of the list module's
            // type ever gets a second navigation item.
            viewModel.DefaultModule = listModule;

            //Установка первоначального Layout
            viewModel.ShowModule(listModule);

            // Registers the slide transition that StartTransition and EndTransition use. The
            // splash screen closes only after the window is fully built.
            SetSlideAnimation();
            BrandingService.Instance.StopSplashScreen();
        }

        #endregion

        #region Module Management

        /// <summary>
        /// Добавление нового модуля
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnModuleAdded(object sender, EventArgs e)
        {
            // The sender is the module's control; docking it and parenting it to ModuleContainer
            // is what makes it visible.
            Control moduleControl = sender as Control;

            //Размещение контрола
            moduleControl.Dock = DockStyle.Fill;
            moduleControl.Parent = ModuleContainer;


            //Работа с Ribbon
            IRibbonControl ribbonControl = moduleControl as IRibbonControl;
            // A module with its own ribbon has its pages merged into the main ribbon and its
            // selected page shown. Otherwise the previous merge is undone, so an earlier module's
            // pages do not remain.
            if (ribbonControl != null)
            {
                ribbon.MergeRibbon(ribbonControl.Ribbon);
                ribbon.SelectedPage = ribbonControl.Ribbon.SelectedPage;
            }
            else
            {
                ribbon.UnMergeRibbon();
            }


            //Работа с Navigation
            if (!officeNavigation.Items.Any(c => c.Tag == moduleControl))
            {
                // Skipped when an item is already tagged with this instance; AddNavigation repeats
                // this check and also skips the default module's type.
                AddNavigation(moduleControl);
            }

            //Работа с Caption
            SetCaption(((IModule)moduleControl).Caption);
        }

        /// <summary>
        /// Удаление модуля
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnModuleRemoved(object sender, EventArgs e)
        {
            //Remove controll from container
            Control module = sender as Control;
            // Only detaches the control; its navigation item stays, unlike the ModuleClosed case.
            module.Parent = null;
        }

        /// <summary>
        /// Closing a module detaches its control, drops its navigation item and falls back to the
        /// main module.
        /// </summary>
        private void viewModel_ModuleClosed(object sender, EventArgs e)
        {
            Control module = sender as Control;
            module.Parent = null;
            RemoveNavigation(module);

            viewModel.ShowMainModule();
        }

        #endregion

        #region Animation
        
        /// <summary>
        /// Сразу после перехода
        /// </summary>
        private void OnModuleTransitionCompleted(object sender, EventArgs e)
        {
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Добавление модуля в Navigation Bar
        /// </summary>
        /// <param name="module">Module</param>
        public virtual void AddNavigation(object module)
        {
            // Tags are compared by reference: showing the same instance twice keeps one item,
            // while a second instance of the same type gets its own item.
            if (officeNavigation.Items.Any(c => c.Tag == module))
            {
                return;
            }

            // The default module type is already represented by Home, so any instance of that type
            // is excluded, even a different instance.
            if(module.GetType()==viewModel.DefaultModule.GetType())
            {
                return;
            }   
            NavigationBarItem openItem = new NavigationBarItem();
            // The caption is copied once, when the item is created; later renames go through
            // SetNavigationCaption.
            openItem.Text = ((IModule)module).Caption;
            openItem.Tag = module;
            officeNavigation.Items.Add(openItem);

        }

        /// <summary>
        /// Удаление модуля из Navigation Bar
        /// </summary>
        /// <param name="module">Module</param>
        public void RemoveNavigation(object module)
        {
            // Finds the item by reference on Tag; a module without an item is ignored.
            NavigationBarItem item = officeNavigation.Items.FirstOrDefault(c => c.Tag == module);
            if (item != null)
            {
                officeNavigation.Items.Remove(item);
            }
        }

        /// <summary>
        /// Изменение названия модуля
        /// </summary>
        public void SetNavigationCaption(object module, string caption)
        {
            // Same lookup as RemoveNavigation; a module without an item leaves the bar unchanged.
            NavigationBarItem item = officeNavigation.Items.FirstOrDefault(c => c.Tag == module);
            if (item != null)
            {
                item.Text = caption;
            }
        }

        /// <summary>
        /// Клик по элементу навигации выполняет активацию модуля,
        /// если происходит клик по элементу не содержащему модуль
        /// ничего не происходит
        /// </summary>
        private void officeNavigation_ItemClick(object sender, NavigationBarItemEventArgs e)
        {
            // Delegates to a virtual method so that derived forms can change what a click does.
            NavigationItemClicked(e.Item);
        }

        protected virtual void NavigationItemClicked(NavigationBarItem item)
        {
            // Items whose Tag is not an IModule do nothing when clicked.
            if (item.Tag is IModule)
            {
                viewModel.ShowModule(item.Tag as IModule);
            }
        }
        #endregion

        #region Caption

        private void SetCaption(string name)
        {
            // Used when the module name is null or empty, giving a caption such as "Title -
            // Untitled", where "Title" is the branding title.
            string defaultCaption = "Untitled";

            if (!string.IsNullOrEmpty(name))
            {
                defaultCaption = name;
            }    
            Text = string.Format("{0} - {1}", GetSoftwareCaption(), defaultCaption);
        }

        /// <summary>
        /// Virtual so that a derived form can replace the branding title in the caption.
        /// </summary>
        protected virtual string GetSoftwareCaption()
        {
            return BrandingService.Instance.Title;
        }

        #endregion

        /// <summary>
        /// Closing the form runs OnFormClosing and then OnClosed, where the event listener is
        /// unregistered.
        /// </summary>
        private void iClose_ItemClick(object sender, BackstageViewItemEventArgs e)
        {
            Close();
        }

        protected virtual void CheckSave()
        {
            // Saves only when the view model reports pending changes.
            if (viewModel.CheckSave())
            {
                viewModel.Save();
            }
        }

        /// <summary>
        /// Unregisters after base processing, undoing the registration made in the constructor.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            //unsubscribe from MessageSent events
            EventPublisher.UnregisterListener(this);
        }

        #region Animation

        /// <summary>
        /// Стандартная анимация по горизонатали
        /// </summary>
        private void SetSlideAnimation()
        {
            //Clear transitions
            transitionManager.Transitions.Clear();

            // The list is cleared just before this, so repeated calls leave a single slide
            // transition on ModuleContainer.
            SlideTransition transition = new SlideTransition();
            transition.Parameters.FrameInterval = 5000;
            Transition t = new Transition();
            t.TransitionType = transition;
            t.Control = this.ModuleContainer;

            transitionManager.Transitions.Add(t);
        }

        public void StartTransition()
        {
            // Captures ModuleContainer before a module switch; it must be paired with
            // EndTransition, which plays the slide once the new content is in place.
            transitionManager.StartTransition(ModuleContainer);
        }

        public void EndTransition()
        {
            transitionManager.EndTransition();
        }
        #endregion

        #region Events
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
        }
        /// <summary>
        /// Returns to the main module through the view model.
        /// </summary>
        private void navBtnHome_ElementClick(object sender, NavElementEventArgs e)
        {
            viewModel.ShowMainModule();
        }
        #endregion

        private void NewProject()
        {
            // Resolves another IMainForm from TypeRepository and shows it as an additional window.
            Form form = TypeRepository.GetItem<IMainForm>() as Form;
            form.Show();
        }
        public void Brand()
        {
            // The icon is read from icon.ico in the startup folder; if the file is absent, the
            // current icon is kept.
            string path = Path.Combine(Application.StartupPath, "icon.ico");
            if (File.Exists(path))
            {
                Icon = new System.Drawing.Icon(path);
            }
        }

        private void BrandMainForm_Load(object sender, EventArgs e)
        {
        }

        void IEventListener<SaveObjectEvent>.Handle(SaveObjectEvent message)
        {
        }


        private void iHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the configured help address; the Help page is hidden when that address is
            // empty.
            BrandingService.Instance.ShowHelpUrl();
        }

        private void repositoryFooterLink_Click(object sender, EventArgs e)
        {
            BrandingService.Instance.ShowFooterUrl();
        }
    }
}
