namespace QuabeRa.Automation.Browser.Enums
{
    /// <summary>
    /// Types of searching available on the page.
    /// </summary>
    public enum SearchTypeEnum
    {
        /// <summary>
        /// Id is the first member and so has value 0, making it the default for an unset
        /// SearchTypeEnum.
        /// </summary>
        Id,
        Name,
        Tag,
        Css,
        XPath,
        Class,
        Text
    }
}
