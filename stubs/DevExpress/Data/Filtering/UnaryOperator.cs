// Stand-in for DevExpress XPO: Not, Is Null and sign of one operand.
using System.Text;

namespace DevExpress.Data.Filtering
{
    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand)
        {
            OperatorType = operatorType;
            Operand = operand;
        }

        public UnaryOperator(UnaryOperatorType operatorType, string propertyName)
            : this(operatorType, new OperandProperty(propertyName))
        {
        }

        public UnaryOperatorType OperatorType { get; set; }

        public CriteriaOperator Operand { get; set; }

        internal override void Write(StringBuilder text)
        {
            switch (OperatorType)
            {
                case UnaryOperatorType.Not:
                    text.Append("Not ");
                    WriteCondition(text, Operand);
                    break;
                case UnaryOperatorType.IsNull:
                    WriteOperand(text, Operand);
                    text.Append(" Is Null");
                    break;
                // Only Minus and Plus reach this branch, because this stub's UnaryOperatorType
                // lacks the BitwiseNot kind that DevExpress has.
                default:
                    text.Append(OperatorType == UnaryOperatorType.Minus ? "-" : "+");
                    WriteOperand(text, Operand);
                    break;
            }
        }
    }
}
