// Stand-in for DevExpress XPO: "[X] In (a, b, c)".
using System.Collections;
using System.Text;

namespace DevExpress.Data.Filtering
{
    public class InOperator : CriteriaOperator
    {
        public InOperator(CriteriaOperator leftOperand, params CriteriaOperator[] operands)
        {
            LeftOperand = leftOperand;
            Operands = new CriteriaOperatorCollection();
            Operands.AddRange(operands);
        }

        public InOperator(string propertyName, IEnumerable values)
            : this(new OperandProperty(propertyName))
        {
            foreach (var value in values)
            {
                Operands.Add(new OperandValue(value));
            }
        }

        public CriteriaOperator LeftOperand { get; set; }

        public CriteriaOperatorCollection Operands { get; private set; }

        internal override void Write(StringBuilder text)
        {
            WriteOperand(text, LeftOperand);
            text.Append(" In (");
            WriteList(text, Operands);
            text.Append(')');
        }
    }
}
