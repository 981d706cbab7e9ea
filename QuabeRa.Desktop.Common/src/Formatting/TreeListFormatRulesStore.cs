using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace QuabeRa.Desktop.Common.Formatting
{
    /// <summary>
    /// Saves a tree list's format rules as text and restores them onto the tree's columns, by
    /// field name.
    /// </summary>
    public class TreeListFormatRulesStore
    {
        public TreeListFormatRuleCollection FormatRules { get; set; }

        /// <summary>
        /// Adds the saved rules whose column the tree has; empty text restores none.
        /// </summary>
        public void Restore(string settings)
        {
            if (string.IsNullOrEmpty(settings))
            {
                return;
            }
            foreach (XElement element in XElement.Parse(settings).Elements("Rule"))
            {
                TreeListColumn column = FormatRules.Owner.Columns.FirstOrDefault(c => c.FieldName == (string)element.Attribute("Target"));
                if (column != null)
                {
                    FormatRules.Add(new TreeListFormatRule { Column = column, Rule = FormatRuleXml.ToRule(element) });
                }
            }
        }

        public string Save()
        {
            return new XElement("FormatRules", FormatRules.Select(c => FormatRuleXml.ToElement(c.Column.FieldName, c.Rule))).ToString();
        }
    }
}
