// Stand-in for DevExpress XPO: a comparison or arithmetic of two operands ("[Name] = 'x'").
using System.Text;

namespace DevExpress.Data.Filtering
{
    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), new OperandValue(value), type)
        {
        }

        public BinaryOperator(string propertyName, object value)
            : this(propertyName, value, BinaryOperatorType.Equal)
        {
        }

        public CriteriaOperator LeftOperand { get; set; }

        public CriteriaOperator RightOperand { get; set; }

        public BinaryOperatorType OperatorType { get; set; }

        /// <summary>
        /// Indexed by this stub's BinaryOperatorType order, which lacks the BitwiseAnd, BitwiseOr
        /// and BitwiseXor kinds that DevExpress has.
        /// </summary>
        internal static readonly string[] Symbols = { "=", "<>", ">", "<", "<=", ">=", "Like", "+", "-", "*", "/", "%" };

        internal override void Write(StringBuilder text)
        {
            WriteOperand(text, LeftOperand);
            text.Append(' ').Append(Symbols[(int)OperatorType]).Append(' ');
            WriteOperand(text, RightOperand);
        }
    }
}
