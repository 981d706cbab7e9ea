// Stand-in for DevExpress WinForms pivot grid: a cell: its data field and the records it sums up, which a drill down
// lists.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraPivotGrid
{
    public class PivotCellEventArgs : EventArgs
    {
        private readonly List<object> records;

        internal PivotCellEventArgs(PivotGridField dataField, List<object> records, bool grandTotal)
        {
            DataField = dataField;
            this.records = records;
            GrandTotal = grandTotal;
        }

        /// <summary>
        /// The data field, the grand total flag and the value are internal in this stub. DevExpress
        /// exposes the cell's DataField and Value as public properties.
        /// </summary>
        internal PivotGridField DataField { get; private set; }

        internal bool GrandTotal { get; private set; }

        internal object Value { get; set; }

        public PivotDrillDownDataSource CreateDrillDownDataSource()
        {
            return new PivotDrillDownDataSource(records);
        }
    }

    public class PivotDrillDownDataSource
    {
        private readonly List<object> records;

        internal PivotDrillDownDataSource(List<object> records)
        {
            this.records = records;
        }

        public int RowCount
        {
            get { return records.Count; }
        }

        public PivotDrillDownDataRow this[int index]
        {
            get { return new PivotDrillDownDataRow(records[index]); }
        }
    }

    public class PivotDrillDownDataRow
    {
        private readonly object record;

        internal PivotDrillDownDataRow(object record)
        {
            this.record = record;
        }

        public object this[string fieldName]
        {
            get { return record.GetType().GetProperty(fieldName)?.GetValue(record); }
        }
    }
}
