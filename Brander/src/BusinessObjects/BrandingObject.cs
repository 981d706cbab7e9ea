/*
 * Holds one branded project: its name and description, UI layout strings, skin and font, splash
 * images, trial and activation values, help and footer links, and the many-to-many collections of
 * hyperlinks, images, texts and browsers. New instances get their defaults in AfterConstruction.
 * Each property setter goes through XPO change tracking, and CommitChanges saves the object and
 * commits its session. Deletion runs the base XPO logic, and any failure there is rethrown as a
 * plain exception.
 */
using DevExpress.Xpo.Metadata;
using System;

namespace Brander.BusinessObjects
{
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.Xpo;
    using QuabeRa.Core.Attributes;
    using QuabeRa.Core.BusinessObjects;
   
    /// <summary>
    /// OptimisticLocking(false) disables conflict detection on concurrent saves. No
    /// DeferredDeletion attribute is set here, so deletion follows the base class or the XPO
    /// default.
    /// </summary>
    [DesignerObject]
    [MemberDesignTimeVisibility(true)]
    [OptimisticLocking(false)]
    public class BrandingObject : TigerObjectBase
    {
        public BrandingObject(Session session)
            : base(session)
        {
        }
        /// <summary>
        /// XPO runs this only for newly created objects, so these defaults never replace loaded
        /// values. Each new project gets its own InstallationGUID; for example, two projects
        /// created in a row get two different GUIDs, even if every other field matches.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            SoftwareSkin = "Black";
            FontName = "Tahoma";
            FontSize = 8;
            InstallationGUID = Guid.NewGuid();

        }
        /// <summary>
        /// Read-only alias for the Oid key from the base class. It has no setter, so XPO does not
        /// map it as a column of its own.
        /// </summary>
        public Guid SoftwareOid
        {
            get { return Oid; }
        }


        #region Project

        private string _ProjectName;
        [Size(150)]
        public string ProjectName
        {
            get { return _ProjectName; }
            set { SetPropertyValue(nameof(ProjectName), ref _ProjectName, value); }
        }

        /// <summary>
        /// There is no Size attribute, so the column gets XPO's default string length of 100
        /// characters. Longer categories need a Size attribute here.
        /// </summary>
        private string _ProjectCategory;
        public string ProjectCategory
        {
            get { return _ProjectCategory; }
            set { SetPropertyValue(nameof(ProjectCategory), ref _ProjectCategory, value); }
        }

        private string _ProjectDescription;
        [Size(SizeAttribute.Unlimited)]
        public string ProjectDescription
        {
            get { return _ProjectDescription; }
            set { SetPropertyValue(nameof(ProjectDescription), ref _ProjectDescription, value); }
        }

        #endregion

        #region Branding

        /// <summary>
        /// Kept in XPO's property store with an unlimited column, so long serialized layouts are
        /// not cut off. The other layout strings below follow the same pattern.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string SoftwareLayout
        {
            get { return GetPropertyValue<string>(nameof(SoftwareLayout)); }
            set { SetPropertyValue(nameof(SoftwareLayout), value); }
        }

        private string _SoftwareDetailLayout;
        [Size(SizeAttribute.Unlimited)]
        public string SoftwareDetailLayout
        {
            get { return _SoftwareDetailLayout; }
            set { SetPropertyValue(nameof(SoftwareDetailLayout), ref _SoftwareDetailLayout, value); }
        }

        private string _SoftwareTitle;
        [Size(150)]
        public string SoftwareTitle
        {
            get { return _SoftwareTitle; }
            set { SetPropertyValue(nameof(SoftwareTitle), ref _SoftwareTitle, value); }
        }

        private string _SoftwareVersion;
        public string SoftwareVersion
        {
            get { return _SoftwareVersion; }
            set { SetPropertyValue(nameof(SoftwareVersion), ref _SoftwareVersion, value); }
        }

        private string _SoftwareSkin;
        [Size(100)]
        public string SoftwareSkin
        {
            get { return _SoftwareSkin; }
            set { SetPropertyValue(nameof(SoftwareSkin), ref _SoftwareSkin, value); }
        }

        [Size(SizeAttribute.Unlimited)]
        public string SoftwareControlLayout
        {
            get { return GetPropertyValue<string>(nameof(SoftwareControlLayout)); }
            set { SetPropertyValue(nameof(SoftwareControlLayout), value); }
        }

        [Size(SizeAttribute.Unlimited)]
        public string FormLayout
        {
            get { return GetPropertyValue<string>(nameof(FormLayout)); }
            set { SetPropertyValue(nameof(FormLayout), value); }
        }

        [Size(SizeAttribute.Unlimited)]
        public string FormControlLayout
        {
            get { return GetPropertyValue<string>(nameof(FormControlLayout)); }
            set { SetPropertyValue(nameof(FormControlLayout), value); }
        }

        /// <summary>
        /// Unlimited size lets the column take long file system paths.
        /// </summary>
        private string _IconPath;
        [Size(SizeAttribute.Unlimited)]
        public string IconPath
        {
            get { return _IconPath; }
            set { SetPropertyValue(nameof(IconPath), ref _IconPath, value); }
        }

        /// <summary>
        /// Both splash images go through ImageValueConverter, which stores them as bytes in the
        /// database and rebuilds them as Image objects on load.
        /// </summary>
        private Image _MainSplashScreen;
        [ValueConverter(typeof(ImageValueConverter))]
        public Image MainSplashScreen
        {
            get { return _MainSplashScreen; }
            set { SetPropertyValue(nameof(MainSplashScreen), ref _MainSplashScreen, value); }
        }

        private Image _ProjectSplashScreen;
        [ValueConverter(typeof(ImageValueConverter))]
        public Image ProjectSplashScreen
        {
            get { return _ProjectSplashScreen; }
            set { SetPropertyValue(nameof(ProjectSplashScreen), ref _ProjectSplashScreen, value); }
        }

        

        private string _FontName;
        public string FontName
        {
            get { return _FontName; }
            set { SetPropertyValue(nameof(FontName), ref _FontName, value); }
        }

        /// <summary>
        /// New projects start at 8 from AfterConstruction. Nothing here checks that the value is
        /// positive.
        /// </summary>
        private int _FontSize;
        public int FontSize
        {
            get { return _FontSize; }
            set { SetPropertyValue(nameof(FontSize), ref _FontSize, value); }
        }

        private string _HelpUrl;
        [Size(SizeAttribute.Unlimited)]
        public string HelpUrl
        {
            get { return _HelpUrl; }
            set { SetPropertyValue(nameof(HelpUrl), ref _HelpUrl, value); }
        }

        /// <summary>
        /// Browsable(false) hides this from property grids. It is generated once per new project in
        /// AfterConstruction and persisted like any other field, so a reloaded project keeps the
        /// same value.
        /// </summary>
        private Guid _InstallationGUID;
        [Browsable(false)]
        public Guid InstallationGUID
        {
            get { return _InstallationGUID; }
            set { SetPropertyValue(nameof(InstallationGUID), ref _InstallationGUID, value); }
        }

        [Size(SizeAttribute.Unlimited)]
        public string TrialHtml { get { return GetPropertyValue<string>(nameof(TrialHtml)); } set { SetPropertyValue(nameof(TrialHtml), value); } }

        /// <summary>
        /// Not set in AfterConstruction, so a new project starts with 0.
        /// </summary>
        public int TrialPeriod { get { return GetPropertyValue<int>(nameof(TrialPeriod)); } set { SetPropertyValue(nameof(TrialPeriod), value); } }

        public string ActivationSerial { get { return GetPropertyValue<string>(nameof(ActivationSerial)); } set { SetPropertyValue(nameof(ActivationSerial), value); } }

        private string _LicenseUrl;
        /// <summary>
        /// Size(-1) is the same as SizeAttribute.Unlimited, so this column is unbounded like the
        /// others marked Unlimited.
        /// </summary>
        [Size(-1)]
        public string LicenseUrl { get { return _LicenseUrl; } set { SetPropertyValue(nameof(LicenseUrl), ref _LicenseUrl, value); } }

        private string _ProductName;
        /// <summary>
        /// There is no Size attribute, so this and the footer fields below get XPO's default
        /// 100-character column.
        /// </summary>
        public string ProductName { get { return _ProductName; } set { SetPropertyValue(nameof(ProductName), ref _ProductName, value); } }

        private string _FooterUrl;
        public string FooterUrl { get { return _FooterUrl; } set { SetPropertyValue(nameof(FooterUrl), ref _FooterUrl, value); } }

        private string _FooterCaption;
        public string FooterCaption { get { return _FooterCaption; } set { SetPropertyValue(nameof(FooterCaption), ref _FooterCaption, value); } }

        /// <summary>
        /// Each collection below is the other end of the association with the same name on a child
        /// class. Changing the association string on only one side breaks the pairing. The string
        /// passed to GetCollection must equal the property name.
        /// </summary>
        [Association("Brander-Hyperlinks")]
        public XPCollection<BrandStaticHyperlinkObject> Hyperlinks
        {
            get { return GetCollection<BrandStaticHyperlinkObject>("Hyperlinks"); }
        }

        [Association("Brander-StaticImages")]
        public XPCollection<BrandStaticImageObject> StaticImages
        {
            get { return GetCollection<BrandStaticImageObject>("StaticImages"); }
        }

        [Association("Brander-StaticTexts")]
        public XPCollection<BrandStaticTextObject> StaticTexts
        {
            get { return GetCollection<BrandStaticTextObject>("StaticTexts"); }
        }

        [Association("Brander-Browser")]
        public XPCollection<BrandBrowserObject> Browser
        {
            get { return GetCollection<BrandBrowserObject>("Browser"); }
        }

        #endregion

        /// <summary>
        /// Save registers this object's changes in its session. CommitTransaction then commits the
        /// session's transaction, which writes every pending change in that session, not only this
        /// object's.
        /// </summary>
        public void CommitChanges()
        {
            this.Save();
            Session.CommitTransaction();
        }

        /// <summary>
        /// Any exception from the base deletion logic is rethrown as a plain Exception that carries
        /// only the original message. Callers that catch a specific exception type will not see it,
        /// and the original stack trace is not kept.
        /// </summary>
        protected override void OnDeleting()
        {
            try
            {
                base.OnDeleting();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }
    }
}
