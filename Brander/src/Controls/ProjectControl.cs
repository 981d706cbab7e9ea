/*
 * Binds a name box and a location editor to one ProjectObject. Each change is written straight to
 * the project as it is made, and this control undoes nothing on Cancel.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brander.Editors;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits a project's name and the data file of its software
    /// </summary>
    public class ProjectControl : PropertyDialogControl
    {
        private readonly TextEdit nameEdit = new TextEdit { Dock = DockStyle.Top };
        private readonly ProjectLocationEditor locationEditor = new ProjectLocationEditor { Dock = DockStyle.Top };
        private ProjectObject project;

        public ProjectControl()
        {
            Panel fields = new Panel { Dock = DockStyle.Fill, Padding = new Padding(6) };
            // Top-docked controls stack in reverse order of adding, so the Name label and box come
            // first and the location editor ends up last.
            fields.Controls.AddRange(new Control[] { locationEditor, new LabelControl { Text = "Location", Dock = DockStyle.Top }, nameEdit, new LabelControl { Text = "Name", Dock = DockStyle.Top } });
            Controls.Add(fields);
            // Brought to front so the fields panel is docked last and fills only the space the
            // base class's button bar leaves.
            fields.BringToFront();
            // These handlers use project, so Initialize must have run before the user edits.
            nameEdit.EditValueChanged += (sender, e) => project.Name = nameEdit.Text;
            locationEditor.EditValueChanged += (sender, e) => project.Location = locationEditor.Text;
            Height = 160;
        }

        public void Initialize(ProjectObject item)
        {
            project = item;
            nameEdit.Text = item.Name;
            locationEditor.Text = item.Location;
        }
    }
}
