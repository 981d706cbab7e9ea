// Stand-in for DevExpress WinForms pivot grid: the areas a field can stand in.
namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea
    {
        RowArea,
        ColumnArea,
        FilterArea,
        DataArea
    }
}
