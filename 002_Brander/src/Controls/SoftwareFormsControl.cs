using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the forms of a software
    /// </summary>
    public class SoftwareFormsControl : PropertyDialogControl
    {
        public SoftwareFormsControl(SoftwareObject software)
        {
            Edit(software);
        }
    }
}
