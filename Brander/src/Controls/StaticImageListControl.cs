/*
 * Passes the shared item-list editor four things: the brand's static images for forms, a factory
 * for new banners, the "URL" property name and the brand's commit as its save step.
 */
using System.Linq;
using Brander.BusinessObjects;
using Brander.Services;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the banners the brand shows on forms
    /// </summary>
    public class StaticImageListControl : ItemListControl
    {
        public void Initialize(FormObject form)
        {
            BrandingObject brand = BrandingService.Instance.BrandingObject;
            Initialize(brand.StaticImages.Where(item => item.WindowType == WindowDisplayType.Form), () =>
            {
                BrandStaticImageObject item = new BrandStaticImageObject(brand.Session) { URL = "http://", WindowType = WindowDisplayType.Form };
                brand.StaticImages.Add(item);
                return item;
            }, "URL", brand.CommitChanges);
        }
    }
}
