using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraPivotGrid;

namespace QuabeRa.Desktop.Common.Formatting
{
    /// <summary>
    /// Saves a pivot grid's format rules as text and restores them onto the grid's fields, by
    /// field name.
    /// </summary>
    public class PivotGridFormatRulesStore
    {
        public PivotGridFormatRuleCollection FormatRules { get; set; }

        /// <summary>
        /// Adds the saved rules whose field the grid has; empty text restores none.
        /// </summary>
        public void Restore(string settings)
        {
            if (string.IsNullOrEmpty(settings))
            {
                return;
            }
            foreach (XElement element in XElement.Parse(settings).Elements("Rule"))
            {
                PivotGridField field = FormatRules.Owner.Fields.FirstOrDefault(c => c.Name == (string)element.Attribute("Target"));
                if (field != null)
                {
                    FormatRules.Add(new PivotGridFormatRule { Measure = field, Rule = FormatRuleXml.ToRule(element) });
                }
            }
        }

        public string Save()
        {
            return new XElement("FormatRules", FormatRules.Select(c => FormatRuleXml.ToElement(c.Measure.Name, c.Rule))).ToString();
        }
    }
}
