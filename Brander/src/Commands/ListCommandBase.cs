/*
 * Base classes for project-list commands. ItemSelectedCommandBase adds one shared CanExecute that
 * follows the list's IsItemSelected flag.
 */
using Brander.Interfaces;

namespace Brander.Commands
{
    public abstract class ListCommandBase : BranderControlBase<IListViewModel>
    {
        public ListCommandBase(IListViewModel projects) : base(projects)
        {
        }
    }

    public abstract class ItemSelectedCommandBase : ListCommandBase
    {
        public ItemSelectedCommandBase(IListViewModel projects) : base(projects)
        {
        }

        /// <summary>
        /// Subclasses inherit this rule unless they override CanExecute, so any action that needs a
        /// target is disabled when no row is selected.
        /// </summary>
        public override bool CanExecute()
        {
            return Control.IsItemSelected;
        }
    }
}
