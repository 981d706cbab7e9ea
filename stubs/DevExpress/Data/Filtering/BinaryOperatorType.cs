// Stand-in for DevExpress XPO: the comparison and arithmetic kinds of BinaryOperator.
namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType
    {
        Equal,
        NotEqual,
        Greater,
        Less,
        LessOrEqual,
        GreaterOrEqual,
        Like,
        Plus,
        Minus,
        Multiply,
        Divide,
        Modulo
    }
}
