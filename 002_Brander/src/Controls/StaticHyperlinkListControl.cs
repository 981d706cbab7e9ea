using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the hyperlinks of a form
    /// </summary>
    public class StaticHyperlinkListControl : PropertyDialogControl
    {
        public void Initialize(FormObject form)
        {
            Edit(form);
        }
    }
}
