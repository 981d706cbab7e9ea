/*
 * Passes the shared item-list editor four things: the brand's static texts for forms, a factory
 * for new texts, the "Description" property name and the brand's commit as its save step.
 */
using System.Linq;
using Brander.BusinessObjects;
using Brander.Services;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the texts the brand shows on forms
    /// </summary>
    public class StaticTextListControl : ItemListControl
    {
        public void Initialize(FormObject form)
        {
            BrandingObject brand = BrandingService.Instance.BrandingObject;
            Initialize(brand.StaticTexts.Where(item => item.WindowType == WindowDisplayType.Form), () =>
            {
                // A new text is described as "New text" and is added to brand.StaticTexts as a
                // Form item, so it joins the brand and passes the Form filter.
                BrandStaticTextObject item = new BrandStaticTextObject(brand.Session) { Description = "New text", WindowType = WindowDisplayType.Form };
                brand.StaticTexts.Add(item);
                return item;
            }, "Description", brand.CommitChanges);
        }
    }
}
