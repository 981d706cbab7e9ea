// Stand-in for DevExpress XPO: a function call ("Contains([Name], 'a')") in a criteria.
using System.Text;

namespace DevExpress.Data.Filtering
{
    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType operatorType, params CriteriaOperator[] operands)
        {
            OperatorType = operatorType;
            Operands = new CriteriaOperatorCollection();
            Operands.AddRange(operands);
        }

        public FunctionOperatorType OperatorType { get; set; }

        public CriteriaOperatorCollection Operands { get; private set; }

        internal override void Write(StringBuilder text)
        {
            text.Append(OperatorType).Append('(');
            WriteList(text, Operands);
            text.Append(')');
        }
    }
}
