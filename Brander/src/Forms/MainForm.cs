/*
 * Main window whose moduleContainer shows the modules of a MainViewModel: the view model's
 * ModuleAdded, ModuleRemoved and ModuleClosed events dock or detach the module control, merge its
 * ribbon and keep at most one navigation bar item per module instance, tagged with that module.
 * The constructor builds the view model first, then the window, which makes a ListModule the
 * default and shows it, then applies branding. Clicking a bar item tagged with a module shows that
 * module again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using Brander.ViewModels;
using Brander.Modules;
using QuabeRa.Xaf.ModuleBase.ViewModels;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Navigation;

namespace Brander.Forms
{
	public partial class MainForm : XtraForm, IRibbonControl, IMainForm, ISupportTransitions
	{
		protected MainViewModel viewModel;
		protected ListModule listModule;

		#region ctors
		public MainForm()
		{
			// The view model and its handlers must exist before InitializeWindow, which sets the
			// default module on it and shows the list module through it.
			this.InitViewModel();

			this.InitializeWindow();

			Brander.Services.BrandingService.Instance.Brand(this);
		}
		#endregion
		#region methods

		private void InitViewModel()
		{
			this.viewModel = this.GetMainViewModel();

			this.viewModel.ModuleAdded += new EventHandler(OnModuleAdded);
			this.viewModel.ModuleRemoved += new EventHandler(OnModuleRemoved);
			this.viewModel.ModuleClosed += viewModel_ModuleClosed;
			this.viewModel.ModuleTransitionCompleted += OnModuleTransitionCompleted;
		}

		protected virtual MainViewModel GetMainViewModel()
		{
			return new MainViewModel(this);
		}

		#endregion

		RibbonControl IRibbonControl.Ribbon
		{
			get { return this.ribbon; }
		}


		private void InitializeWindow()
		{
			InitializeComponent();

			this.officeNavigation.ItemClick += new NavigationBarItemClickEventHandler(this.officeNavigation_ItemClick);

			this.Text = Brander.Services.BrandingService.Instance.Title;

			this.listModule = new ListModule();
			listModule.EnsureModuleViewModel(this.viewModel, null);

			// DefaultModule is set before ShowModule, so if showing raises ModuleAdded,
			// AddNavigation sees the default type and tags the first bar item with this module
			// instead of adding another.
			this.viewModel.DefaultModule = this.listModule;
			this.viewModel.ShowModule(this.listModule);

			SetSlideAnimation();
		}

		#region ViewModel handlers

		private void ModuleViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
		}

		private void MainForm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
		}

		private void mainObject_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
		}

		private void OnModuleAdded(object sender, EventArgs e)
		{
			// sender must be a Control that is also an IModule by the time it reaches
			// AddNavigation; a null or other sender throws on the Dock assignment.
			Control moduleControl = sender as Control;
			// The module fills moduleContainer and is brought in front of any module already
			// parented there.
			moduleControl.Dock = DockStyle.Fill;
			moduleControl.Parent = this.moduleContainer;
			moduleControl.BringToFront();

			// A module with its own ribbon has it merged into the main one, with its selected page
			// made current; any other module clears an earlier merge.
			IRibbonControl ribbonControl = moduleControl as IRibbonControl;					
			if (ribbonControl != null)
			{				
				this.ribbon.MergeRibbon(ribbonControl.Ribbon);
				this.ribbon.SelectedPage = ribbonControl.Ribbon.SelectedPage;
			}
			else
			{
				ribbon.UnMergeRibbon();
			}

			if (!this.officeNavigation.Items.Any(c => c.Tag == moduleControl))
				this.AddNavigation(moduleControl);
		}

		private void OnModuleRemoved(object sender, EventArgs e)
		{
			(sender as Control).Parent = null;
		}

		private void viewModel_ModuleClosed(object sender, EventArgs e)
		{
			// Unlike OnModuleRemoved, which only detaches the control, closing also drops its bar
			// item and falls back to the main module.
			var ctrl = sender as Control;
			ctrl.Parent = null;
			this.RemoveNavigation(ctrl);
			this.viewModel.ShowMainModule();
		}

		private void OnModuleTransitionCompleted(object sender, EventArgs e)
		{
		}

		#endregion

		#region Navigation

		public void AddNavigation(object module)
		{
			// Items are matched by reference on Tag, so one module instance gets at most one item.
			if (this.officeNavigation.Items.Any(c => c.Tag == module)) return;

			// Any instance of the default module's type takes over the first bar item, which must
			// already exist, instead of getting an item of its own.
			if (module.GetType() == this.viewModel.DefaultModule.GetType())
			{
				this.officeNavigation.Items[0].Tag = module;
				return;
			}

			// The module must implement IModule here, or the cast for its caption throws.
			var item = new NavigationBarItem() { Text = ((IModule)module).Caption, Tag = module };
			this.officeNavigation.Items.Add(item);
		}

		public void RemoveNavigation(object module)
		{
			var item = this.officeNavigation.Items.FirstOrDefault(c => c.Tag == module);
			if (item != null)
				this.officeNavigation.Items.Remove(item);
		}

		public void SetNavigationCaption(object module, string caption)
		{
			var item = this.officeNavigation.Items.FirstOrDefault(c => c.Tag == module);
			if (item != null)
			{
				item.Text = caption;
			}
		}

		private void officeNavigation_ItemClick(object sender, NavigationBarItemEventArgs e)
		{
			if (e.Item.Tag is IModule)
				this.viewModel.ShowModule((IModule)e.Item.Tag);
		}

		#endregion


		void SetCaption(string name)
		{
			string caption = "Untitled";
			if (!string.IsNullOrEmpty(name))
				caption = name;
			this.Text = string.Format("{0} - {1}", Brander.Services.BrandingService.Instance.Title, caption);
		}

		// ribbon backstage handler

		void iClose_ItemClick(object sender, BackstageViewItemEventArgs e)
		{
			// Every module held by a bar item, the default one included once tagged, is disposed
			// before the window closes.
			foreach (var item in this.officeNavigation.Items)
				if (item.Tag is IModule)
					((IModule)item.Tag).Dispose();
			Close();
		}

		protected override void OnClosed(EventArgs e)
		{
			QuabeRa.Xaf.ModuleBase.Utils.WindowRepository.Unregister(this);
			base.OnClosed(e);
		}

		protected virtual void CheckSave()
		{
			// Saves only when the view model's CheckSave returns true.
			if (viewModel.CheckSave())
			{
				this.viewModel.Save();
			}
		}

		#region TransitionManager

		void SetSlideAnimation()
		{
			// Clearing first leaves a single slide transition, bound to moduleContainer, the same
			// control StartTransition passes to the manager.
			this.transitionManager.Transitions.Clear();

			DevExpress.Utils.Animation.SlideTransition transition = new DevExpress.Utils.Animation.SlideTransition()
			{
				Parameters = { FrameInterval = 5000 }
			};
			DevExpress.Utils.Animation.Transition tr = new DevExpress.Utils.Animation.Transition()
			{
				TransitionType = transition,
				Control = moduleContainer
			};
			this.transitionManager.Transitions.Add(tr);
		}

		public void StartTransition()
		{
			this.transitionManager.StartTransition(this.moduleContainer);
		}

		public void EndTransition()
		{
			this.transitionManager.EndTransition();
		}

		#endregion
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
		}

		private void btnClose_ElementClick(object sender, NavElementEventArgs e)
		{
			Close();
		}

		private void navBtnHelp_ElementClick(object sender, NavElementEventArgs e)
		{
			ShowHelp();
		}

		private void ShowHelp()
		{
			Brander.Services.BrandingService.Instance.ShowHelpUrl();
		}

		private void navBtnFiles_ElementClick(object sender, NavElementEventArgs e)
		{
			viewModel.ShowMainModule();
		}

		private void btnHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ShowHelp();
		}
	}
}
