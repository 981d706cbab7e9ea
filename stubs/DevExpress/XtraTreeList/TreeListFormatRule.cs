// Stand-in for DevExpress WinForms tree list: a format rule: the column whose cells it colours and its rule.
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class TreeListFormatRule
    {
        public TreeListColumn Column { get; set; }

        public FormatConditionRuleBase Rule { get; set; }
    }

    public class TreeListFormatRuleCollection : List<TreeListFormatRule>
    {
        internal TreeListFormatRuleCollection(TreeList owner)
        {
            Owner = owner;
        }

        public TreeList Owner { get; private set; }
    }
}
