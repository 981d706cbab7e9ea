// Stand-in for DevExpress XPO: "[Collection][condition].Count()" and its kin over a collection property.
using System.Text;

namespace DevExpress.Data.Filtering
{
    public class AggregateOperand : CriteriaOperator
    {
        public AggregateOperand(OperandProperty collectionProperty, CriteriaOperator aggregatedExpression, Aggregate type, CriteriaOperator condition)
        {
            CollectionProperty = collectionProperty;
            AggregatedExpression = aggregatedExpression;
            AggregateType = type;
            Condition = condition;
        }

        public OperandProperty CollectionProperty { get; set; }

        public CriteriaOperator AggregatedExpression { get; set; }

        public Aggregate AggregateType { get; set; }

        public CriteriaOperator Condition { get; set; }

        internal override void Write(StringBuilder text)
        {
            CollectionProperty.Write(text);
            text.Append('[');
            if (!ReferenceEquals(Condition, null))
            {
                Condition.Write(text);
            }

            text.Append("].").Append(AggregateType).Append('(');
            if (!ReferenceEquals(AggregatedExpression, null))
            {
                AggregatedExpression.Write(text);
            }

            text.Append(')');
        }
    }
}
