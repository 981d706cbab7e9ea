/*
 * Passes the shared item-list editor four things: the brand's browsers for forms, a factory for
 * new browsers, the "URL" property name and the brand's commit as its save step.
 */
using System.Linq;
using Brander.BusinessObjects;
using Brander.Services;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the browsers the brand shows on forms
    /// </summary>
    public class StaticBrowserListControl : ItemListControl
    {
        public void Initialize(FormObject form)
        {
            BrandingObject brand = BrandingService.Instance.BrandingObject;
            Initialize(brand.Browser.Where(item => item.WindowType == WindowDisplayType.Form), () =>
            {
                BrandBrowserObject item = new BrandBrowserObject(brand.Session) { URL = "http://", WindowType = WindowDisplayType.Form };
                brand.Browser.Add(item);
                return item;
            }, "URL", brand.CommitChanges);
        }
    }
}
