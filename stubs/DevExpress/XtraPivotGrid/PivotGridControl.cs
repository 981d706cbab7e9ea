// Stand-in for DevExpress WinForms pivot grid: the records of its data source summed up in a grid: a row for each
// set of values of the row area's fields, a column for each set of the column area's fields and each data field (a
// sum of numbers, else a count), grand totals; the fields by area above it, a right click on one moves it to
// another area; a right click on a data cell offers format rules (when enabled) on that cell's value. Menus go
// through PopupMenuShowing before they show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;

namespace DevExpress.XtraPivotGrid
{
    /// <summary>
    /// This stub is built on a DataGridView below a row of field buttons. It makes no subtotals for
    /// outer row or column fields and no expandable groups, both of which the DevExpress pivot grid
    /// shows.
    /// </summary>
    public class PivotGridControl : UserControl
    {
        private readonly FlowLayoutPanel header = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
        private IList dataSource;
        private int updates;

        public PivotGridControl()
        {
            Fields = new List<PivotGridField>();
            FormatRules = new PivotGridFormatRuleCollection(this);
            OptionsLayout = new PivotGridOptionsLayout();
            OptionsMenu = new PivotGridOptionsMenu();
            Appearance = new List<AppearanceObject> { new AppearanceObject(), new AppearanceObject() };
            Cells = new PivotGridCells(grid);
            Controls.Add(grid);
            Controls.Add(header);
            grid.CellFormatting += Grid_CellFormatting;
            grid.CellMouseClick += Grid_CellMouseClick;
        }

        public event EventHandler<PopupMenuShowingEventArgs> PopupMenuShowing;

        public List<PivotGridField> Fields { get; private set; }

        public PivotGridFormatRuleCollection FormatRules { get; private set; }

        public PivotGridOptionsLayout OptionsLayout { get; private set; }

        public PivotGridOptionsMenu OptionsMenu { get; private set; }

        public List<AppearanceObject> Appearance { get; private set; }

        public PivotGridCells Cells { get; private set; }

        /// <summary>
        /// The data source must be an IList here. DevExpress takes any object as the data source, a
        /// DataTable for example.
        /// </summary>
        public IList DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshData(); }
        }

        public void BeginUpdate()
        {
            updates++;
        }

        public void EndUpdate()
        {
            if (--updates == 0)
            {
                RefreshData();
            }
        }

        public void RefreshData()
        {
            header.Controls.Clear();
            foreach (PivotArea area in new[] { PivotArea.FilterArea, PivotArea.ColumnArea, PivotArea.RowArea, PivotArea.DataArea })
            {
                header.Controls.Add(new Label { Text = area.ToString().Replace("Area", ":"), AutoSize = true, Margin = new Padding(6, 8, 0, 0) });
                foreach (PivotGridField field in Fields.Where(f => f.Area == area))
                {
                    Button button = new Button { Text = field.Caption, AutoSize = true };
                    button.MouseUp += (sender, e) => ShowMenu(AreaMenu(field), button, e);
                    header.Controls.Add(button);
                }
            }
            grid.Columns.Clear();
            List<object> records = dataSource == null ? new List<object>() : dataSource.Cast<object>().ToList();
            List<PivotGridField> rowFields = InArea(PivotArea.RowArea), columnFields = InArea(PivotArea.ColumnArea), dataFields = InArea(PivotArea.DataArea);
            rowFields.ForEach(field => grid.Columns.Add(field.Name, field.Caption));
            List<object[]> rowKeys = Keys(records, rowFields, rowFields.Count > 0), columnKeys = Keys(records, columnFields, columnFields.Count > 0);
            List<PivotGridField> cellFields = dataFields.Count == 0 ? new List<PivotGridField> { null } : dataFields;
            foreach (object[] columnKey in columnKeys)
            {
                foreach (PivotGridField field in cellFields)
                {
                    IEnumerable<string> texts = columnKey == null ? new[] { "Grand Total" } : columnFields.Select((f, i) => f.ValueFormat.GetDisplayText(columnKey[i]));
                    grid.Columns.Add(string.Empty, string.Join(" / ", field == null ? texts : texts.Concat(new[] { field.Caption }).Where(t => t.Length > 0)));
                }
            }
            foreach (object[] rowKey in rowKeys)
            {
                List<object> cells = rowFields.Select((f, i) => rowKey == null ? (i == 0 ? "Grand Total" : null) : (object)f.ValueFormat.GetDisplayText(rowKey[i])).ToList();
                List<PivotCellEventArgs> infos = new List<PivotCellEventArgs>();
                foreach (object[] columnKey in columnKeys)
                {
                    List<object> matching = records.Where(r => Fits(r, rowFields, rowKey) && Fits(r, columnFields, columnKey)).ToList();
                    foreach (PivotGridField field in cellFields)
                    {
                        infos.Add(new PivotCellEventArgs(field, matching, rowKey == null || columnKey == null) { Value = field == null ? null : Summary(field, matching) });
                        cells.Add(infos.Last().Value);
                    }
                }
                DataGridViewRow row = grid.Rows[grid.Rows.Add(cells.ToArray())];
                for (int i = 0; i < infos.Count; i++)
                {
                    row.Cells[rowFields.Count + i].Tag = infos[i];
                }
            }
        }

        private List<PivotGridField> InArea(PivotArea area)
        {
            return Fields.Where(field => field.Area == area).ToList();
        }

        /// <summary>The sets of values the fields take in the records, in order, and null for the grand total.</summary>
        private static List<object[]> Keys(List<object> records, List<PivotGridField> fields, bool grandTotal)
        {
            // Value sets are sorted by their joined text, so the numbers 9 and 10 give "10" before
            // "9". DevExpress sorts field values by the values themselves, which puts 9 first.
            List<object[]> keys = records.Select(r => fields.Select(f => f.GetValue(r)).ToArray()).GroupBy(k => string.Join("\u0001", k)).OrderBy(g => g.Key).Select(g => g.First()).ToList();
            if (grandTotal || keys.Count == 0)
            {
                keys.Add(null);
            }
            return grandTotal ? keys : keys.Take(1).ToList();
        }

        private static bool Fits(object record, List<PivotGridField> fields, object[] key)
        {
            return key == null || fields.Select((f, i) => Equals(f.GetValue(record), key[i])).All(fits => fits);
        }

        /// <summary>
        /// The field's summary type plays no part here: all-numeric values are summed and any
        /// others counted. A cell with no records gets 0, since All over an empty list is true.
        /// DevExpress computes the summary the field's SummaryType names and leaves a cell with no
        /// data empty.
        /// </summary>
        private static object Summary(PivotGridField field, List<object> records)
        {
            List<object> values = records.Select(field.GetValue).Where(v => v != null).ToList();
            return values.All(v => v is decimal || v is double || v is float || v is int || v is long) ? (object)values.Sum(v => Convert.ToDecimal(v)) : values.Count;
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            PivotCellEventArgs info = e.RowIndex < 0 ? null : grid[e.ColumnIndex, e.RowIndex].Tag as PivotCellEventArgs;
            if (info != null && info.DataField != null)
            {
                e.Value = (info.GrandTotal ? info.DataField.GrandTotalCellFormat : info.DataField.CellFormat).GetDisplayText(info.Value);
                e.FormattingApplied = true;
                PivotGridFormatRule rule = FormatRules.LastOrDefault(r => r.Measure == info.DataField && r.Rule.Fits(info.Value));
                e.CellStyle.BackColor = rule == null ? grid.DefaultCellStyle.BackColor : rule.Rule.Appearance.BackColor;
            }
        }

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            PivotCellEventArgs info = e.RowIndex < 0 || e.ColumnIndex < 0 ? null : grid[e.ColumnIndex, e.RowIndex].Tag as PivotCellEventArgs;
            if (e.Button == MouseButtons.Right && info != null && info.DataField != null && OptionsMenu.EnableFormatRulesMenu)
            {
                grid.CurrentCell = grid[e.ColumnIndex, e.RowIndex];
                string text = info.DataField.CellFormat.GetDisplayText(info.Value);
                DXPopupMenu menu = new DXPopupMenu();
                menu.Items.Add(new DXMenuItem("Greater Than " + text, (s, a) => AddRule(info, FormatCondition.Greater, Color.LightCoral)));
                menu.Items.Add(new DXMenuItem("Less Than " + text, (s, a) => AddRule(info, FormatCondition.Less, Color.LightGreen)));
                menu.Items.Add(new DXMenuItem("Clear Rules", (s, a) => { FormatRules.RemoveAll(r => r.Measure == info.DataField); grid.Invalidate(); }));
                Rectangle cell = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                ShowMenu(menu, grid, new MouseEventArgs(e.Button, 1, cell.X + e.X, cell.Y + e.Y, 0));
            }
        }

        private void AddRule(PivotCellEventArgs info, FormatCondition condition, Color color)
        {
            FormatConditionRuleValue rule = new FormatConditionRuleValue { Condition = condition, Value1 = info.Value };
            rule.Appearance.BackColor = color;
            FormatRules.Add(new PivotGridFormatRule { Measure = info.DataField, Rule = rule });
            grid.Invalidate();
        }

        private DXPopupMenu AreaMenu(PivotGridField field)
        {
            DXPopupMenu menu = new DXPopupMenu();
            foreach (PivotArea area in Enum.GetValues(typeof(PivotArea)))
            {
                menu.Items.Add(new DXMenuItem(area.ToString().Replace("Area", " Area"), (sender, e) =>
                {
                    Fields.Remove(field);
                    field.Area = area;
                    Fields.Add(field);
                    RefreshData();
                }) { Enabled = area != field.Area });
            }
            return menu;
        }

        private void ShowMenu(DXPopupMenu menu, Control control, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(menu));
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in menu.Items.Where(item => item.Visible))
            {
                strip.Items.Add(new ToolStripMenuItem(item.Caption, null, (sender, a) => item.GenerateClickEvent()) { Enabled = item.Enabled });
            }
            strip.Show(control, e.Location);
        }
    }
}
