/*
 * Defines the stored child items a brand can carry: embedded browsers, hyperlinks, images and
 * rich-text blocks, plus a small disposable holder for a named image. Each child class is an XPO
 * object linked to BrandingObject through a named association. Both ends of every association are
 * collections, so each link is many-to-many, and XPO keeps the pairs in an intermediate table.
 * Child objects are built with a Session, and their values reach storage only when that session
 * commits.
 */
namespace Brander.BusinessObjects
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.Xpo;
    using QuabeRa.Core.Attributes;
    using QuabeRa.Core.BusinessObjects;
    using QuabeRa.Utils.Converters;

    /// <summary>
    /// Pairs an image with a name. Dispose releases the image and then forces a full garbage
    /// collection, so Image must be set before disposal or the call throws a
    /// NullReferenceException.
    /// </summary>
    public class FormImage : IDisposable
    {
        public string ImageName { get; set; }
        public Image Image { get; set; }

        public void Dispose()
        {
            this.Image.Dispose();
            GC.Collect();
        }
    }

    /// <summary>
    /// DeferredDeletion(true) means deleting a browser object only marks its row as deleted, while
    /// the other child classes here set it to false and are removed outright.
    /// OptimisticLocking(false) drops the version check, so concurrent saves overwrite each other
    /// without a conflict error.
    /// </summary>
    [DesignerObject]
    [MemberDesignTimeVisibility(true)]
    [OptimisticLocking(false)]
    [Browsable(true)]
    [DeferredDeletion(true)]
    public class BrandBrowserObject : TigerObjectBase
    {
        public BrandBrowserObject(Session session)
            : base(session)
        {
        }

       
        private string _URL;
        public string URL { get { return _URL; } set { SetPropertyValue(nameof(URL), ref _URL, value); } }

       

        /// <summary>
        /// Kept in XPO's own property store rather than in a backing field, but reads and writes
        /// still pass through change tracking, like the field-backed properties.
        /// </summary>
        public WindowDisplayType WindowType
        {
            get { return GetPropertyValue<WindowDisplayType>(nameof(WindowType)); }
            set { SetPropertyValue(nameof(WindowType), value); }
        }

        /// <summary>
        /// The association name must match the one on BrandingObject.Browser, or XPO cannot pair
        /// the two collections. The string passed to GetCollection must equal the property name.
        /// </summary>
        [Association("Brander-Browser")]
        public XPCollection<BrandingObject> Brander
        {
            get
            {
                return GetCollection<BrandingObject>("Brander");
            }
        }
    }

    [DesignerObject]
    [MemberDesignTimeVisibility(true)]
    [OptimisticLocking(false)]
    [Browsable(true)]
    [DeferredDeletion(false)]
    public class BrandStaticHyperlinkObject : TigerObjectBase
    {
        public BrandStaticHyperlinkObject(Session session)
            : base(session)
        {
        }


        private string _HyperlinkCaption;
        public string HyperlinkCaption { get { return _HyperlinkCaption; } set { SetPropertyValue(nameof(HyperlinkCaption), ref _HyperlinkCaption, value); } }

        private string _HyperlinkURL;
        public string HyperlinkURL { get { return _HyperlinkURL; } set { SetPropertyValue(nameof(HyperlinkURL), ref _HyperlinkURL, value); } }


        
        public WindowDisplayType WindowType { get { return GetPropertyValue<WindowDisplayType>(nameof(WindowType)); } set { SetPropertyValue(nameof(WindowType), value); } }

        [Association("Brander-Hyperlinks")]
        public XPCollection<BrandingObject> Brander
        {
            get
            {
                return GetCollection<BrandingObject>("Brander");
            }
        }
    }

    [DesignerObject]
    [MemberDesignTimeVisibility(true)]
    [OptimisticLocking(false)]
    [Browsable(true)]
    [DeferredDeletion(false)]
    public class BrandStaticImageObject : TigerObjectBase 
    {
        public BrandStaticImageObject(Session session)
            : base(session)
        {
        }


        private Image _Image;
        /// <summary>
        /// ImageValueConverter stores the image as bytes in its column and rebuilds the Image when
        /// the object loads.
        /// </summary>
        [ValueConverter(typeof(DevExpress.Xpo.Metadata.ImageValueConverter))]
        public Image Image { get { return _Image; } set { SetPropertyValue(nameof(Image), ref _Image, value); } }

        private string _URL;
        public string URL { get { return _URL; } set { SetPropertyValue(nameof(URL), ref _URL, value); } }

        
        public WindowDisplayType WindowType { get { return GetPropertyValue<WindowDisplayType>(nameof(WindowType)); } set { SetPropertyValue(nameof(WindowType), value); } }

        [Association("Brander-StaticImages")]
        public XPCollection<BrandingObject> Brander
        {
            get
            {
                return GetCollection<BrandingObject>("Brander");
            }
        }
    }

    [DesignerObject]
    [MemberDesignTimeVisibility(true)]
    [OptimisticLocking(false)]
    [Browsable(true)]
    [DeferredDeletion(false)]
    public class BrandStaticTextObject : TigerObjectBase
    {
        public BrandStaticTextObject(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// XPO calls this only for newly created objects, not for loaded ones, so a stored color is
        /// never overwritten. A new text block starts with a white background.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            BackGroundColor = Color.White;
        }

        private string _Description;
        /// <summary>
        /// The column holds at most 100 characters.
        /// </summary>
        [Size(100)]
        public string Description { get { return _Description; } set { SetPropertyValue(nameof(Description), ref _Description, value); } }

        private string _RTF;
        /// <summary>
        /// The unlimited column size lets long rich-text markup be stored without truncation.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string RTF { get { return _RTF; } set { SetPropertyValue(nameof(RTF), ref _RTF, value); } }

        private Color _BackGroundColor;
        /// <summary>
        /// Stored through ColorValueConverter rather than as a raw Color value.
        /// </summary>
        [ValueConverter(typeof(ColorValueConverter))]
        public Color BackGroundColor { get { return _BackGroundColor; } set { SetPropertyValue(nameof(BackGroundColor), ref _BackGroundColor, value); } }
        public WindowDisplayType WindowType { get { return GetPropertyValue<WindowDisplayType>(nameof(WindowType)); } set { SetPropertyValue(nameof(WindowType), value); } }

        [Association("Brander-StaticTexts")]
        public XPCollection<BrandingObject> Brander
        {
            get
            {
                return GetCollection<BrandingObject>("Brander");
            }
        }
    }
}
