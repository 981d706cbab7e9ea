// Stand-in for DevExpress WinForms tree list: the nodes as rows of a grid (the code's records have no parents, so
// the list is flat), its columns, a footer below, and format rules that colour the cells of a column whose value
// meets their condition.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class TreeList : Panel
    {
        internal TreeList(DataGridView grid)
        {
            Grid = grid;
            Dock = DockStyle.Fill;
            Columns = grid.Columns.Cast<DataGridViewColumn>().Select(column => new TreeListColumn { FieldName = column.Name, Caption = column.HeaderText }).ToList();
            FormatRules = new TreeListFormatRuleCollection(this);
            Footer = new Panel { Dock = DockStyle.Bottom, Height = 22, BorderStyle = BorderStyle.FixedSingle, Visible = false };
            Controls.Add(grid);
            Controls.Add(Footer);
            grid.CellFormatting += (sender, e) =>
            {
                TreeListFormatRule rule = e.RowIndex < 0 ? null : FormatRules.LastOrDefault(r => r.Column == Columns[e.ColumnIndex] && r.Rule.Fits(e.Value));
                e.CellStyle.BackColor = rule == null ? grid.DefaultCellStyle.BackColor : rule.Rule.Appearance.BackColor;
            };
        }

        public List<TreeListColumn> Columns { get; private set; }

        public TreeListFormatRuleCollection FormatRules { get; private set; }

        internal DataGridView Grid { get; private set; }

        internal Panel Footer { get; private set; }
    }
}
