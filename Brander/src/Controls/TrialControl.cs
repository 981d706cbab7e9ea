/*
 * Builds two editors from a software object and writes each edit straight back to that object: the
 * trial period as an integer and the trial HTML as text. Nothing is committed here.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the trial settings of a software: its length in days and the text its trial form shows
    /// </summary>
    public class TrialControl : PropertyDialogControl
    {
        public TrialControl(SoftwareObject software)
        {
            TextEdit periodEdit = new TextEdit { Dock = DockStyle.Top, Text = software.TrialPeriod.ToString() };
            MemoEdit htmlEdit = new MemoEdit { Dock = DockStyle.Fill, Text = software.TrialHtml };
            Panel fields = new Panel { Dock = DockStyle.Fill, Padding = new Padding(6) };
            // WinForms docks the last-added control first, so from the top the order is the period
            // label, the period box, the HTML label, and then the memo filling the rest.
            fields.Controls.AddRange(new Control[] { htmlEdit, new LabelControl { Text = "Trial text (HTML)", Dock = DockStyle.Top }, periodEdit, new LabelControl { Text = "Trial period (days)", Dock = DockStyle.Top } });
            Controls.Add(fields);
            // As the front-most control, the Fill panel is laid out last, so it takes only the
            // space any docked siblings leave.
            fields.BringToFront();
            periodEdit.EditValueChanged += (sender, e) =>
            {
                int days;
                // Text that int.TryParse rejects, such as "3O" or "", leaves TrialPeriod
                // unchanged. "30" sets it to 30.
                if (int.TryParse(periodEdit.Text, out days))
                {
                    software.TrialPeriod = days;
                }
            };
            htmlEdit.EditValueChanged += (sender, e) => software.TrialHtml = htmlEdit.Text;
        }
    }
}
