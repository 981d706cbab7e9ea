/*
 * Takes exactly one argument, a web address or a local file, and opens it in a headless Chromium
 * browser. It prints the address the browser ends on, then the text of every h1 heading, every h2
 * heading and every link, adding each link's href. It exits with 1 on a wrong argument count and
 * with 0 otherwise.
 */
using System;
using QuabeRa.Automation.Browser;
using QuabeRa.Automation.Browser.Elements;
using QuabeRa.Automation.Browser.Enums;

namespace BrowserExample
{
    /// <summary>
    /// Opens a page in headless Chromium and prints its address, headings and links
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono BrowserExample.exe <url or file>");
                return 1;
            }
            // An argument containing "://" is used as it stands; anything else is taken as a path,
            // made absolute against the current directory and turned into a file URI.
            string url = args[0].Contains("://") ? args[0] : new Uri(System.IO.Path.GetFullPath(args[0])).AbsoluteUri;
            BrireraHeadlessDesignerBrowser browser = new BrireraHeadlessDesignerBrowser();
            browser.Initialize();
            try
            {
                browser.NavigateTo(url);
                Console.WriteLine("address: " + browser.GetCurrentUrl());
                foreach (string tag in new[] { "h1", "h2", "a" })
                {
                    // Each tag is searched separately, so all h1 lines print before any h2 line,
                    // and all h2 lines before any link.
                    foreach (PageElement element in browser.GetPageElementCollection(new PageSearchCriteria { SearchType = SearchTypeEnum.Tag, SearchString = tag }))
                    {
                        string link = tag == "a" ? " -> " + element.AttributeValue("href") : "";
                        Console.WriteLine("{0}: {1}{2}", tag, element.GetText(), link);
                    }
                }
            }
            finally
            {
                // Dispose runs even when navigation or a search throws, so the run is still handed
                // to ChromeScriptRepository to be closed.
                browser.Dispose();
            }
            return 0;
        }
    }
}
