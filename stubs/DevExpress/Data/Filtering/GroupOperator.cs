// Stand-in for DevExpress XPO: operands joined by And or Or.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering
{
    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator()
            : this(GroupOperatorType.And)
        {
        }

        public GroupOperator(params CriteriaOperator[] operands)
            : this(GroupOperatorType.And, operands)
        {
        }

        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
            : this(type, (IEnumerable<CriteriaOperator>)operands)
        {
        }

        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            Operands = new CriteriaOperatorCollection();
            if (operands != null)
            {
                Operands.AddRange(operands.Where(o => !ReferenceEquals(o, null)));
            }
        }

        public GroupOperatorType OperatorType { get; set; }

        public CriteriaOperatorCollection Operands { get; private set; }

        internal override void Write(StringBuilder text)
        {
            string separator = OperatorType == GroupOperatorType.And ? " And " : " Or ";
            for (int i = 0; i < Operands.Count; i++)
            {
                if (i > 0)
                {
                    text.Append(separator);
                }

                WriteCondition(text, Operands[i]);
            }
        }
    }
}
