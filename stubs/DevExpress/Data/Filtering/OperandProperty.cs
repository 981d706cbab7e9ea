// Stand-in for DevExpress XPO: a property path ("[Ref.Name]") in a criteria.
using System.Text;

namespace DevExpress.Data.Filtering
{
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; set; }

        internal override void Write(StringBuilder text)
        {
            text.Append('[').Append(PropertyName).Append(']');
        }
    }
}
