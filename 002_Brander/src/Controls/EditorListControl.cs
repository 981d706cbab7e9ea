using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the editors of a form
    /// </summary>
    public class EditorListControl : PropertyDialogControl
    {
        public void Initialize(FormObject form)
        {
            Edit(form);
        }
    }
}
