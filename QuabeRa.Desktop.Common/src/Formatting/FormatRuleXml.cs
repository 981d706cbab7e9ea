/*
 * Converts a value rule to a Rule element and back for the pivot grid and tree list rule stores,
 * writing the value in the invariant culture and the colour as HTML colour text.
 */
using System.Drawing;
using System.Globalization;
using System.Xml.Linq;
using DevExpress.XtraEditors;

namespace QuabeRa.Desktop.Common.Formatting
{
    /// <summary>
    /// A value rule as an element naming the field or column it colours, its condition, value and
    /// back colour.
    /// </summary>
    internal static class FormatRuleXml
    {
        public static XElement ToElement(string target, FormatConditionRuleBase rule)
        {
            // The cast throws InvalidCastException for any rule that is not a value rule.
            FormatConditionRuleValue value = (FormatConditionRuleValue)rule;
            return new XElement("Rule", new XAttribute("Target", target), new XAttribute("Condition", value.Condition),
                new XAttribute("Value", System.Convert.ToString(value.Value1, CultureInfo.InvariantCulture)), new XAttribute("BackColor", ColorTranslator.ToHtml(rule.Appearance.BackColor)));
        }

        public static FormatConditionRuleValue ToRule(XElement element)
        {
            FormatConditionRuleValue rule = new FormatConditionRuleValue
            {
                Condition = (FormatCondition)System.Enum.Parse(typeof(FormatCondition), (string)element.Attribute("Condition")),
                Value1 = (string)element.Attribute("Value")
            };
            // The value reads back as a string, not its original type; only the condition, value
            // and back colour are restored.
            rule.Appearance.BackColor = ColorTranslator.FromHtml((string)element.Attribute("BackColor"));
            return rule;
        }
    }
}
