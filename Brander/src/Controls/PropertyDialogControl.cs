/*
 * Gives each dialog control an OK and Cancel bar and, through Edit, a property grid made on first
 * use. The buttons set DialogResult on the form holding the control, which closes a modal dialog.
 * Subclasses react to that result when the form closes.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Brander.Controls
{
    /// <summary>
    /// A dialog control closed by OK or Cancel, which edits an object's properties in a grid
    /// unless a subclass lays out editors of its own
    /// </summary>
    public class PropertyDialogControl : XtraUserControl
    {
        private PropertyGrid propertyGrid;

        public PropertyDialogControl()
        {
            SimpleButton okButton = new SimpleButton { Text = "OK", Dock = DockStyle.Right, Width = 90 };
            SimpleButton cancelButton = new SimpleButton { Text = "Cancel", Dock = DockStyle.Right, Width = 90 };
            okButton.Click += (sender, e) => Close(DialogResult.OK);
            cancelButton.Click += (sender, e) => Close(DialogResult.Cancel);
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(3) };
            // Both buttons dock right, so Cancel, added later, is docked first at the far right
            // and OK sits to its left.
            buttons.Controls.AddRange(new Control[] { okButton, cancelButton });
            Controls.Add(buttons);
            Size = new System.Drawing.Size(480, 420);
        }

        protected void Edit(object item)
        {
            // The grid is made only on the first Edit, so a subclass that never calls Edit keeps a
            // layout of its own.
            if (propertyGrid == null)
            {
                propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
                Controls.Add(propertyGrid);
                // Brought to front so the grid fills the space left above the button bar.
                propertyGrid.BringToFront();
            }
            propertyGrid.SelectedObject = item;
        }

        private void Close(DialogResult result)
        {
            // When the control is not on a form, a click does nothing.
            Form form = FindForm();
            if (form != null)
            {
                form.DialogResult = result;
            }
        }
    }
}
