// Stand-in for DevExpress WinForms tree list: a column: the property it shows and its caption.
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string FieldName { get; set; }

        public string Caption { get; set; }
    }
}
