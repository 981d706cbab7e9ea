// Stand-in for DevExpress XPO: "[X] Between(a, b)", both ends included.
using System.Text;

namespace DevExpress.Data.Filtering
{
    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression)
        {
            TestExpression = testExpression;
            BeginExpression = beginExpression;
            EndExpression = endExpression;
        }

        public CriteriaOperator TestExpression { get; set; }

        public CriteriaOperator BeginExpression { get; set; }

        public CriteriaOperator EndExpression { get; set; }

        internal override void Write(StringBuilder text)
        {
            WriteOperand(text, TestExpression);
            text.Append(" Between(");
            WriteList(text, new[] { BeginExpression, EndExpression });
            text.Append(')');
        }
    }
}
