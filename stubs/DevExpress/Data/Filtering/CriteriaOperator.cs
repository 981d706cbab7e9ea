// Stand-in for DevExpress XPO: the base of every criteria node, its text form and Parse.
using System.Collections.Generic;
using System.Text;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// A node of a criteria tree. Parse reads the criteria text; ToString writes text that Parse reads back.
    /// Evaluation against an object is CriteriaEvaluator's job (DevExpress.Data.Linq.Helpers).
    /// </summary>
    public abstract class CriteriaOperator
    {
        /// <summary>
        /// Reads criteria text such as "[Name] = ? And Not IsNull([Ref.Title])"; each "?" takes the next parameter.
        /// Empty text gives null (no criteria).
        /// </summary>
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(criteria))
            {
                return null;
            }

            return new CriteriaParser(criteria, parameters).ParseAll();
        }

        public override string ToString()
        {
            var text = new StringBuilder();
            Write(text);
            return text.ToString();
        }

        internal abstract void Write(StringBuilder text);

        /// <summary>Writes an operand, in parentheses when it is itself an operator.</summary>
        internal static void WriteOperand(StringBuilder text, CriteriaOperator operand)
        {
            if (operand == null)
            {
                text.Append("null");
            }
            else if (operand is OperandValue || operand is OperandProperty || operand is FunctionOperator || operand is AggregateOperand)
            {
                operand.Write(text);
            }
            else
            {
                text.Append('(');
                operand.Write(text);
                text.Append(')');
            }
        }

        /// <summary>Writes an And/Or operand or a Not operand: only a group needs parentheses there.</summary>
        internal static void WriteCondition(StringBuilder text, CriteriaOperator operand)
        {
            if (operand is GroupOperator)
            {
                WriteOperand(text, operand);
            }
            else if (operand == null)
            {
                text.Append("null");
            }
            else
            {
                operand.Write(text);
            }
        }

        internal static void WriteList(StringBuilder text, IEnumerable<CriteriaOperator> operands)
        {
            bool first = true;
            foreach (var operand in operands)
            {
                if (!first)
                {
                    text.Append(", ");
                }

                first = false;
                WriteOperand(text, operand);
            }
        }
    }
}
