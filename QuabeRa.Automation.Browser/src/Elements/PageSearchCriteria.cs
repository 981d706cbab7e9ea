using QuabeRa.Automation.Browser.Enums;

namespace QuabeRa.Automation.Browser.Elements
{
    /// <summary>
    /// How to find an element: the kind of search and the string searched for.
    /// </summary>
    public class PageSearchCriteria
    {
        /// <summary>
        /// The kind of search.
        /// </summary>
        public SearchTypeEnum SearchType { get; set; }

        /// <summary>
        /// The id, name, tag, selector, XPath, class or text searched for.
        /// </summary>
        public string SearchString { get; set; }
    }
}
