/*
 * Base for commands that act on an IProjectViewModel, with the shared Brander image prefix and
 * large ribbon style.
 */
using Brander.Interfaces;

namespace Brander.Commands
{
    public abstract class ProjectCommandBase : BranderControlBase<IProjectViewModel>
    {
        public ProjectCommandBase(IProjectViewModel viewModel) : base(viewModel)
        {
        }
    }
}
