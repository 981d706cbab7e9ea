// Stand-in for DevExpress XAF: a list view: the objects of its type as rows of a grid, a column for each item;
// a double click on a row processes it (opens it).
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.ExpressApp
{
    public class ListView : View
    {
        private DataGridView grid;

        public ListView(IObjectSpace objectSpace, Type objectType)
            : base(objectSpace, objectType)
        {
        }

        public event EventHandler ProcessSelectedItem;

        public override IList SelectedObjects
        {
            get { return grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(row => row.Index).Select(row => row.Tag).ToList(); }
        }

        public override object CurrentObject
        {
            get { return grid.CurrentRow == null ? null : grid.CurrentRow.Tag; }
        }

        protected override object CreateControlsCore()
        {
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
            foreach (var item in Items)
            {
                grid.Columns.Add(item.PropertyName, item.Caption);
            }
            grid.SelectionChanged += (sender, e) => OnSelectionChanged();
            grid.CellDoubleClick += (sender, e) => ProcessSelectedItem?.Invoke(this, EventArgs.Empty);
            Refresh();
            return grid;
        }

        public override void Refresh()
        {
            grid.Rows.Clear();
            foreach (object obj in ObjectSpace.GetObjects(ObjectTypeInfo.Type))
            {
                int index = grid.Rows.Add(Items.Select(item => ObjectTypeInfo.Type.GetProperty(item.PropertyName).GetValue(obj)).ToArray());
                grid.Rows[index].Tag = obj;
            }
            grid.ClearSelection();
            OnSelectionChanged();
        }
    }
}
