// Stand-in for DevExpress XPO: the kinds of UnaryOperator.
namespace DevExpress.Data.Filtering
{
    public enum UnaryOperatorType
    {
        Not,
        IsNull,
        Minus,
        Plus
    }
}
