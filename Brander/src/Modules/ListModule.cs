/*
 * Shows branding projects from a ProjectListViewModel in a read-only grid, with ribbon buttons
 * bound to the list commands. The grid's current row is pushed into the view model's SelectedItem,
 * and UpdateUI is raised after every selection sync; the grid is rebound whenever the
 * ViewModelObjects property changes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using QuabeRa.Commands;
using QuabeRa.Commands.Interfaces;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Modules;
using Brander.Commands;
using Brander.ViewModels;

namespace Brander.Modules
{
    /// <summary>
    /// The home module: the list of branding projects with the list commands in its ribbon
    /// </summary>
    public class ListModule : DocumentModuleBase, IModuleList, IRibbonControl, IUpdateUI
    {
        private CommandManager commandManager;
        private RibbonControl ribbonControl;
        private DataGridView grid;

        public event EventHandler UpdateUI;

        /// <summary>
        /// The module creates its own view model, and the cast in projectListViewModel depends on
        /// this exact type.
        /// </summary>
        public ListModule()
            : base(new ProjectListViewModel())
        {
            Caption = "Projects";
        }

        private ProjectListViewModel projectListViewModel
        {
            get { return (ProjectListViewModel)ViewModel; }
        }

        public object ListViewModel
        {
            get { return ViewModel; }
        }

        public RibbonControl Ribbon
        {
            get { return ribbonControl; }
        }

        protected override void InitializeModule()
        {
            ribbonControl = new RibbonControl { Dock = DockStyle.Top };
            RibbonPage pageHome = new RibbonPage { Text = "Home" };
            RibbonPageGroup groupProject = new RibbonPageGroup { Text = "Project" };
            RibbonPageGroup groupList = new RibbonPageGroup { Text = "List" };
            pageHome.Groups.AddRange(new[] { groupProject, groupList });
            ribbonControl.Pages.Add(pageHome);

            // AutoGenerateColumns is off, so only the Name and Location columns below appear,
            // bound by property name.
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersVisible = false
            };
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Name" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Location", HeaderText = "Location" });
            grid.SelectionChanged += Grid_SelectionChanged;
            // A double-click opens whatever SelectedItem holds; the selection handler keeps it in
            // step with the current row.
            grid.CellDoubleClick += (sender, e) => projectListViewModel.Open();
            PanelControl gridPanel = new PanelControl { Dock = DockStyle.Fill };
            gridPanel.Controls.Add(grid);
            Controls.Add(gridPanel);
            // The ribbon is added last, so it docks at the top before the Fill grid panel takes
            // the rest.
            Controls.Add(ribbonControl);

            // The commands are bound by the Bind calls below, which need this manager.
            commandManager = new CommandManager(this);
            Bind(groupProject, new NewProjectCommand(projectListViewModel));
            Bind(groupProject, new OpenProjectCommand(projectListViewModel));
            Bind(groupProject, new OpenProjectDetailCommand(projectListViewModel));
            Bind(groupProject, new DeleteProjectCommand(projectListViewModel));
            Bind(groupProject, new RepairProjectCommand(projectListViewModel));
            Bind(groupList, new SaveProjectCommand(projectListViewModel));
            Bind(groupList, new RefreshProjectCommand(projectListViewModel));
        }

        protected override void OnViewModelAttached()
        {
            // Only changes to ViewModelObjects rebind the grid; other property changes are
            // ignored.
            projectListViewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "ViewModelObjects")
                {
                    BindList();
                }
            };
            // The first bind happens here and uses the grid that InitializeModule creates.
            BindList();
        }

        private void Bind(RibbonPageGroup group, ListCommandBase command)
        {
            BarButtonItem item = new BarButtonItem();
            ribbonControl.Items.Add(item);
            group.ItemLinks.Add(item);
            commandManager.Bind(command, item);
        }

        private void BindList()
        {
            // Clearing the source first forces a full rebind even when the view model returns the
            // same list instance.
            grid.DataSource = null;
            grid.DataSource = projectListViewModel.ViewModelObjects;
            // Calling the handler directly keeps SelectedItem and UpdateUI in step after a rebind,
            // even if the grid raises no selection change.
            Grid_SelectionChanged(grid, EventArgs.Empty);
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            // With an empty list there is no current row, so SelectedItem becomes null.
            projectListViewModel.SelectedItem = grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem;
            UpdateUI?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnDisposing()
        {
            // The command manager is disposed before the base module runs its own disposal.
            commandManager.Dispose();
            base.OnDisposing();
        }
    }
}
