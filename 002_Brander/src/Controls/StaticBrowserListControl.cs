using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the browsers of a form
    /// </summary>
    public class StaticBrowserListControl : PropertyDialogControl
    {
        public void Initialize(FormObject form)
        {
            Edit(form);
        }
    }
}
