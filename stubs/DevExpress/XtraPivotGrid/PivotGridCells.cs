// Stand-in for DevExpress WinForms pivot grid: the cells of a pivot grid: the focused one.
using System.Windows.Forms;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridCells
    {
        private readonly DataGridView grid;

        internal PivotGridCells(DataGridView grid)
        {
            this.grid = grid;
        }

        public PivotCellEventArgs GetFocusedCellInfo()
        {
            return grid.CurrentCell == null ? null : grid.CurrentCell.Tag as PivotCellEventArgs;
        }
    }
}
