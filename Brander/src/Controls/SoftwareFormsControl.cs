/*
 * Shows a software's forms in a read-only, single-select grid inside the OK and Cancel dialog of
 * the base class. Each row shows the form's image, zoomed into a 36-pixel row, and its name. A
 * double click on a row opens a modal branding window for that form, owned by the dialog that
 * holds this control.
 */
using System.Linq;
using System.Windows.Forms;
using Brander.Forms;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Lists the forms of a software with their images; a double click opens one for branding
    /// </summary>
    public class SoftwareFormsControl : PropertyDialogControl
    {
        public SoftwareFormsControl(SoftwareObject software)
        {
            DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersVisible = false,
                RowTemplate = { Height = 36 }
            };
            grid.Columns.Add(new DataGridViewImageColumn { DataPropertyName = "FormImage", HeaderText = "Image", ImageLayout = DataGridViewImageCellLayout.Zoom, FillWeight = 20 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Form" });
            // ToList takes a copy of Forms when the control is made, so forms added later are not
            // shown. AutoGenerateColumns is off, so only the two columns above appear.
            grid.DataSource = software.Forms.ToList();
            grid.CellDoubleClick += (sender, e) =>
            {
                // A double click on the header row gives RowIndex -1 and is ignored.
                if (e.RowIndex >= 0)
                {
                    Brand((FormObject)grid.Rows[e.RowIndex].DataBoundItem);
                }
            };
            Controls.Add(grid);
            // Brought to front so the grid fills what the button bar leaves.
            grid.BringToFront();
        }

        /// <summary>
        /// Opens the form-branding window for a form
        /// </summary>
        public void Brand(FormObject form)
        {
            // A form shown by ShowDialog is not disposed when it closes, so the using block
            // disposes it.
            using (FormBrandingForm window = new FormBrandingForm(form))
            {
                window.ShowDialog(FindForm());
            }
        }
    }
}
