// Stand-in for DevExpress WinForms: a format rule that colours a cell whose value meets a condition against a value
// (numbers compared as numbers, other values as text).
using System;
using System.Globalization;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Only Greater and Less are modelled, unlike DevExpress, whose FormatCondition also has Equal,
    /// Between and others; None or any other condition makes Fits return false.
    /// </summary>
    public enum FormatCondition
    {
        None,
        Greater,
        Less
    }

    public abstract class FormatConditionRuleBase
    {
        internal abstract bool Fits(object value);

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class FormatConditionRuleValue : FormatConditionRuleBase
    {
        public FormatCondition Condition { get; set; }

        public object Value1 { get; set; }

        internal override bool Fits(object value)
        {
            decimal number, other;
            bool numbers = decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out number)
                & decimal.TryParse(Convert.ToString(Value1, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out other);
            int order = numbers ? number.CompareTo(other) : string.CompareOrdinal(Convert.ToString(value), Convert.ToString(Value1));
            switch (Condition)
            {
                case FormatCondition.Greater: return order > 0;
                case FormatCondition.Less: return order < 0;
                default: return false;
            }
        }
    }
}
