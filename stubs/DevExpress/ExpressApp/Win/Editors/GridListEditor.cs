// Stand-in for DevExpress XAF WinForms: the grid list editor: the objects as rows of a grid, a column for each item
// of the view.
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class GridListEditor : ListEditor
    {
        private DataGridView grid;

        public GridListEditor(IModelListView model)
            : base(model)
        {
        }

        internal override IList SelectedObjects
        {
            get { return grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(row => row.Index).Select(row => row.Tag).ToList(); }
        }

        internal override object CurrentObject
        {
            get { return grid.CurrentRow == null ? null : grid.CurrentRow.Tag; }
        }

        internal override object CreateControlsCore()
        {
            // Unlike the XAF grid list editor, which is built on the XtraGrid GridControl, this
            // stub uses a read-only WinForms DataGridView whose rows hold copies of the values and
            // are filled only by Refresh.
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            foreach (var item in View.Items)
            {
                grid.Columns.Add(item.PropertyName, item.Caption);
            }
            grid.SelectionChanged += (sender, e) => View.OnSelectionChanged();
            grid.CellDoubleClick += (sender, e) => View.OnProcessSelectedItem();
            return grid;
        }

        internal override void Refresh()
        {
            grid.Rows.Clear();
            foreach (object obj in GetObjects())
            {
                int index = grid.Rows.Add(View.Items.Select(item => GetValue(obj, item.PropertyName)).ToArray());
                grid.Rows[index].Tag = obj;
            }
            grid.ClearSelection();
        }
    }
}
