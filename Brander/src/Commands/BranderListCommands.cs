/*
 * Ribbon commands for the project list, each a thin wrapper that forwards Execute to one method of
 * the IListViewModel passed in. New, Refresh and Close are always enabled, and Save is enabled
 * only while the list reports unsaved changes. Open, Edit, Delete and Repair get their CanExecute
 * from ItemSelectedCommandBase, so they are enabled only when an item is selected in the list.
 */
using Brander.Interfaces;

namespace Brander.Commands
{
    /// <summary>
    /// Always enabled, because creating a project does not depend on the current selection.
    /// </summary>
    public class NewProjectCommand : ListCommandBase
    {
        public NewProjectCommand(IListViewModel projects) : base(projects)
        {
        }

        public override string ImageName
        {
            get { return "new"; }
        }
        public override string Caption
        {
            get { return "New"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            Control.New();
        }
    }

    /// <summary>
    /// Enabled only while a list item is selected, through ItemSelectedCommandBase. Execute then
    /// asks the view model to open that item.
    /// </summary>
    public class OpenProjectCommand : ItemSelectedCommandBase
    {
        public OpenProjectCommand(IListViewModel projects) : base(projects)
        {
        }

        public override string ImageName
        {
            get { return "open"; }
        }
        public override string Caption
        {
            get { return "Open"; }
        }

        public override void Execute()
        {
            Control.Open();
        }
    }

    /// <summary>
    /// Shown with the caption "Edit" but calls OpenDetail, so the selected project opens in its
    /// detail view. Like Open, it needs a selected item.
    /// </summary>
    public class OpenProjectDetailCommand : ItemSelectedCommandBase
    {
        public OpenProjectDetailCommand(IListViewModel projects) : base(projects)
        {
        }

        public override string ImageName
        {
            get { return "details"; }
        }
        public override string Caption
        {
            get { return "Edit"; }
        }

        public override void Execute()
        {
            Control.OpenDetail();
        }
    }

    /// <summary>
    /// CanExecute follows the view model's NeedSave, so the button is greyed out until there is
    /// something to save.
    /// </summary>
    public class SaveProjectCommand : ListCommandBase
    {
        public SaveProjectCommand(IListViewModel projects) : base(projects)
        {
        }

        public override string ImageName
        {
            get { return "save"; }
        }
        public override string Caption
        {
            get { return "Save"; }
        }

        public override bool CanExecute()
        {
            return Control.NeedSave;
        }

        public override void Execute()
        {
            Control.Save();
        }
    }

    /// <summary>
    /// Gated on a selection like the other item commands. The delete action and any confirmation it
    /// shows are left to the view model's Delete.
    /// </summary>
    public class DeleteProjectCommand : ItemSelectedCommandBase
    {
        public DeleteProjectCommand(IListViewModel projects) : base(projects)
        {
        }

        public override string ImageName
        {
            get { return "delete"; }
        }
        public override string Caption
        {
            get { return "Delete"; }
        }

        public override void Execute()
        {
            Control.Delete();
        }
    }

    /// <summary>
    /// Forwards to the view model's Repair for the selected item and is disabled when nothing is
    /// selected.
    /// </summary>
    public class RepairProjectCommand : ItemSelectedCommandBase
    {
        public RepairProjectCommand(IListViewModel projects) : base(projects)
        {
        }

        public override string ImageName
        {
            get { return "repair"; }
        }
        public override string Caption
        {
            get { return "Repair"; }
        }

        public override void Execute()
        {
            Control.Repair();
        }
    }

    /// <summary>
    /// Always enabled, so the list can be reloaded whether or not anything is selected or unsaved.
    /// </summary>
    public class RefreshProjectCommand : ListCommandBase
    {
        public RefreshProjectCommand(IListViewModel projects) : base(projects)
        {
        }

        public override string ImageName
        {
            get { return "refresh"; }
        }
        public override string Caption
        {
            get { return "Refresh"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            Control.Refresh();
        }
    }

    /// <summary>
    /// CanExecute always returns true.
    /// </summary>
    public class CloseProjectCommand : ListCommandBase
    {
        public CloseProjectCommand(IListViewModel projects) : base(projects)
        {
        }

        public override string ImageName
        {
            get { return "close"; }
        }
        public override string Caption
        {
            get { return "Close"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
        }
    }
}
