using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the banners of a form
    /// </summary>
    public class StaticImageListControl : PropertyDialogControl
    {
        public void Initialize(FormObject form)
        {
            Edit(form);
        }
    }
}
