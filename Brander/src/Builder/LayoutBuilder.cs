/*
 * Places a brand's static content (hyperlinks, browsers, rich texts and images) into a DevExpress
 * LayoutControl for one window type, and stores the arranged layout back on the brand. SetLayout
 * drives the sequence: it creates one layout item per matching brand entry, restores the saved
 * layout for that window type, and then prunes and refreshes the items. Each item and its control
 * share the name "Static-" followed by the entry Id. That name is how a restored layout is matched
 * to the current content and how each control finds its brand entry again. The builder keeps every
 * control it creates so that Dispose can release them.
 */
using Brander.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.XtraLayout;
using Brander.Controls;
using QuabeRa.Core.Singletons;
using QuabeRa.Utils.Extensions;
using QuabeRa.Browser.Helper;
using QuabeRa.Browser.Interfaces;
using Brander.Extensions.CustomSerialization;

namespace Brander.Builder
{
    public class LayoutBuilder : IDisposable
    {
        protected BrandingObject brand;
        protected LayoutControl layout;
        protected WindowDisplayType display;
        /// <summary>
        /// Every control created by the AddStatic methods; it is used both to spot stale layout
        /// items and to dispose the controls.
        /// </summary>
        protected List<Control> controls = new List<Control>();

        public LayoutBuilder(BrandingObject brand)
        {
            this.brand = brand;
        }

        LayoutControlGroup Root
        {
            get { return layout.Root; }
        }

        /// <summary>
        /// A null control returns before any field is set.
        /// </summary>
        public virtual void SetLayout(LayoutControl layoutControl, WindowDisplayType displayType)
        {
            if (layoutControl == null)
            {
                return;    
            }
            display = displayType;
            layout = layoutControl;
            // Customization stays off until ShowCustomization turns it on.
            layout.OptionsSerialization.DiscardOldItems = true;
            layout.AllowCustomization = false;          
            // Order matters: the items must exist before the saved layout is restored onto them,
            // and pruning must follow the restore.
            AddControls();
            SetLayout();
            UpdateControls();
        }


        public void SaveLayout()
        {
            // The serializer returns two strings: index 0 is kept as the layout and index 1 as the
            // control layout, in the Form or Software fields chosen by display.
            var layouts = Serializer.SaveLayoutExToString(layout);

            if (display == WindowDisplayType.Form)
            {
                brand.FormLayout = layouts[0];
                brand.FormControlLayout = layouts[1];
            }
            else
            {
                brand.SoftwareLayout = layouts[0];
                brand.SoftwareControlLayout = layouts[1];
            }
        }

        public void ShowCustomization()
        {
            layout.AllowCustomization = true;
            layout.ShowCustomizationForm();
        }


        private void SetLayout()
        {
            // Without a saved layout for this window type, the items keep the default placement
            // given by AddControls.
            if (display == WindowDisplayType.Form)
            {
                if (!string.IsNullOrEmpty(brand.FormLayout))
                {
                    Serializer.RestoreLayoutExFromString(layout, brand.FormLayout, brand.FormControlLayout);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(brand.SoftwareLayout))
                {
                    Serializer.RestoreLayoutExFromString(layout, brand.SoftwareLayout, brand.SoftwareControlLayout);
                }
            }                
        }

        private void UpdateControls()
        {
            layout.BeginUpdate();
            var itemsToDelete = new List<LayoutControlItem>();
            foreach (var item in layout.Items)
            {
                if (item is LayoutControlItem)
                {
                    var layoutItem = item as LayoutControlItem;
                    var layoutName = layoutItem.Name;
                    // Only items whose names start with "Static" are managed here; every other
                    // layout item is left as it is.
                    if (layoutName.StartsWith("Static"))
                    {
                        // A restored item whose name matches no control created in this run
                        // belongs to deleted brand content, so it is collected for removal.
                        if (!controls.Any(c => c.Name == layoutName))
                        {
                            itemsToDelete.Add(layoutItem);
                        }
                        else
                        {
                            var c = layoutItem.Control;
                            // Strips the seven characters of "Static-", so Static-42 gives the Id
                            // 42, which is used to look the entry up again.
                            var id = c.Name.Remove(0, 7);
                            // Browsers are reloaded from their entry's URL and rich texts get
                            // their entry's RTF again; hyperlink and image controls are left as
                            // they were created.
                            if (c.GetType().InheritsOrImplements(typeof(IBrowserControl)))
                            {
                                var browser = c as IBrowserControl;
                                browser.BrowserLoad(brand.Browser.FirstOrDefault(i => i.Id == id).URL);
                            }
                            else if (c.GetType() == typeof(StaticRichTextControl))
                            {
                                var ctrl = c as StaticRichTextControl;
                                ctrl.RtfText = brand.StaticTexts.FirstOrDefault(i => i.Id == id).RTF;
                            }
                        }
                    }                        
                }
            }
            //remove non existing items
            itemsToDelete.ForEach(c => layout.Remove(c));
            layout.EndUpdate();
        }
        private void AddControls()
        {
            // Only entries whose WindowType equals the current display are added, in the order
            // hyperlinks, browsers, texts, images.
            layout.BeginUpdate();
            foreach (var hyper in brand.Hyperlinks)
            {
                if (hyper.WindowType == display)
                {
                    AddStaticHyperlink(hyper);
                }
            }

            foreach (var browser in brand.Browser)
            {
                if (browser.WindowType == display)
                {
                    AddStaticBrowser(browser);
                }
            }
            foreach (var text in brand.StaticTexts)
            {
                if (text.WindowType == display)
                {
                    AddStaticText(text);
                }
            }
            foreach (var image in brand.StaticImages)
            {
                if (image.WindowType == display)
                {
                    AddStaticImage(image);
                }
            }
            layout.EndUpdate();
        }
        private void AddStaticText(BrandStaticTextObject staticText)
        {
            var item = layout.AddItem();
            item.TextVisible = false;
            var ctrl = new StaticRichTextControl(staticText);
            ctrl.RtfText = staticText.RTF;
            // The shared "Static-" prefix with the entry Id is what UpdateControls and the saved
            // layout rely on to pair each item with its control.
            ctrl.Name = string.Format("{0}{1}", "Static-", staticText.Id);
            item.Name = ctrl.Name;
            item.Control = ctrl;
            controls.Add(ctrl);
        }

        private void AddStaticBrowser(BrandBrowserObject browser)
        {
            var item = layout.AddItem();
            item.TextVisible = false;
            // The browser returned for the URL is treated as a WinForms Control so that the item
            // can host it.
            var ctrl = BrowserHelper.GetBrowser(browser.URL) as Control;
            ctrl.Name = string.Format("{0}{1}", "Static-", browser.Id);
            item.Name = ctrl.Name;
            item.Control = ctrl;
            controls.Add(ctrl);
        }

        private void AddStaticImage(BrandStaticImageObject image)
        {
            var item = layout.AddItem();
            item.TextVisible = false;
            var ctrl = new StaticBannerControl(image);
            ctrl.Name = string.Format("{0}{1}", "Static-", image.Id);
            item.Name = ctrl.Name;
            item.Control = ctrl;
            controls.Add(ctrl);
        }

        private void AddStaticHyperlink(BrandStaticHyperlinkObject hyperlink)
        {
            var item = layout.AddItem();
            item.TextVisible = false;
            var ctrl = new StaticHyperlinkControl(hyperlink);
            ctrl.Name = string.Format("{0}{1}", "Static-", hyperlink.Id);
            item.Name = ctrl.Name;
            item.Control = ctrl;
            controls.Add(ctrl);
        }

        /// <summary>
        /// Disposes only the controls this builder created; the LayoutControl passed in is not
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            brand = null;
            foreach (var control in controls)
            {
                control.Dispose();
            }
        }
    }
}
