/*
 * Passes the shared item-list editor four things: the brand's hyperlinks for forms, a factory for
 * new links, the "HyperlinkCaption" property name and the brand's commit as its save step.
 */
using System.Linq;
using Brander.BusinessObjects;
using Brander.Services;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the hyperlinks the brand shows on forms
    /// </summary>
    public class StaticHyperlinkListControl : ItemListControl
    {
        public void Initialize(FormObject form)
        {
            BrandingObject brand = BrandingService.Instance.BrandingObject;
            Initialize(brand.Hyperlinks.Where(item => item.WindowType == WindowDisplayType.Form), () =>
            {
                // A new link gets the placeholder caption "New link" and is added to
                // brand.Hyperlinks as a Form item, so it belongs to the brand before any commit
                // and passes the Form filter.
                BrandStaticHyperlinkObject item = new BrandStaticHyperlinkObject(brand.Session) { HyperlinkCaption = "New link", WindowType = WindowDisplayType.Form };
                brand.Hyperlinks.Add(item);
                return item;
            }, "HyperlinkCaption", brand.CommitChanges);
        }
    }
}
