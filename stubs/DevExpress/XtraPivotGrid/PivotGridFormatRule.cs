// Stand-in for DevExpress WinForms pivot grid: a format rule: the data field whose cells it colours and its rule.
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridFormatRule
    {
        public PivotGridField Measure { get; set; }

        public FormatConditionRuleBase Rule { get; set; }
    }

    public class PivotGridFormatRuleCollection : List<PivotGridFormatRule>
    {
        internal PivotGridFormatRuleCollection(PivotGridControl owner)
        {
            Owner = owner;
        }

        public PivotGridControl Owner { get; private set; }
    }
}
