// Stand-in for DevExpress XPO: the operand list of group, In and function operators.
using System.Collections.Generic;

namespace DevExpress.Data.Filtering
{
    public class CriteriaOperatorCollection : List<CriteriaOperator>
    {
    }
}
