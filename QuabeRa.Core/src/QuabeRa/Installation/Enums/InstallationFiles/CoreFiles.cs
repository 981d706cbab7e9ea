/*
 * Lists the core files a setup installs, one member per file; the file name is held in the
 * member's Description attribute, not in the member name.
 */
using System.ComponentModel;

namespace QuabeRa.Installation.Enums.InstallationFiles
{
    /// <summary>
    /// The files of CoreFiles that a setup installs, each named by its description
    /// </summary>
    public enum CoreFiles
    {
        [Description("QuabeRa.Core.dll")]
        Core,
        [Description("QuabeRa.Proxies.dll")]
        Proxies,
        /// <summary>
        /// This file name carries the library's version number, so it must be changed whenever the
        /// referenced library version changes.
        /// </summary>
        [Description("DevExpress.v17.2.dll")]
        DevExpress,
        [Description("DevExpress.Persistent.BaseImpl.v17.2.dll")]
        DevExpressBaseImpl,
        [Description("System.Activities.dll")]
        SystemActivities,
        [Description("Neodynamic.SDK.ImageDraw.dll")]
        ImageDraw,
        [Description("PdfSharp.dll")]
        PdfSharp,
        [Description("Chilkat.dll")]
        Chilkat,
        [Description("HtmlAgilityPack.dll")]
        HtmlAgilityPack,
        [Description("WebDriver.dll")]
        WebDriver
    }
}
