using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the trial settings of a software
    /// </summary>
    public class TrialControl : PropertyDialogControl
    {
        public TrialControl(SoftwareObject software)
        {
            Edit(software);
        }
    }
}
