using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the text captions of a form
    /// </summary>
    public class StaticTextListControl : PropertyDialogControl
    {
        public void Initialize(FormObject form)
        {
            Edit(form);
        }
    }
}
