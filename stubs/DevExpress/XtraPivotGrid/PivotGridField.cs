// Stand-in for DevExpress WinForms pivot grid: a field: the property of the records it shows, its caption, its area
// and how its values, cells and totals are shown.
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridField
    {
        public PivotGridField(string fieldName, PivotArea area)
        {
            FieldName = fieldName;
            Area = area;
            CellFormat = new FormatInfo();
            ValueFormat = new FormatInfo();
            TotalCellFormat = new FormatInfo();
            TotalValueFormat = new FormatInfo();
            GrandTotalCellFormat = new FormatInfo();
        }

        public string Name { get; set; }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public PivotArea Area { get; set; }

        public FormatInfo CellFormat { get; private set; }

        public FormatInfo ValueFormat { get; private set; }

        public FormatInfo TotalCellFormat { get; private set; }

        public FormatInfo TotalValueFormat { get; private set; }

        public FormatInfo GrandTotalCellFormat { get; private set; }

        internal object GetValue(object record)
        {
            return record.GetType().GetProperty(FieldName)?.GetValue(record);
        }
    }
}
