using System.Collections.Generic;

namespace QuabeRa.Automation.Browser.Elements
{
    /// <summary>
    /// The page elements a search found, in page order.
    /// </summary>
    public class PageElementCollection : List<PageElement>
    {
    }
}
