/*
 * Binds BranderControlBase to IFormViewModel, so form commands reach the form's view model through
 * Control.
 */
using Brander.Interfaces;

namespace Brander.Commands
{
    public abstract class FormCommandBase :  BranderControlBase<IFormViewModel>
    {
        public FormCommandBase(IFormViewModel viewModel) : base(viewModel)
        {
        }
    }
}
