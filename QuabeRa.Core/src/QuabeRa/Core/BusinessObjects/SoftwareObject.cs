/*
 * The persisted description of one software: its title, version, icon path, skin, branding and
 * trial settings, and the forms and add-on modules it owns. A new record gets a fresh
 * InstallationGUID once, in AfterConstruction. The forms and add-ons are aggregated, so they are
 * saved and deleted with it. Their "Software-Forms" and "Software-Addons" associations pair with
 * FormObject.Software and SoftwareAddonObject.Software.
 */
using System;
using DevExpress.Xpo;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// A software: its title, version and icon, its forms and the add-on modules it enables
    /// </summary>
    public class SoftwareObject : TigerObjectBase
    {
        public SoftwareObject(Session session) : base(session)
        {
        }

        /// <summary>
        /// This runs only for newly created objects, not for ones loaded from the data file, so a
        /// stored software keeps its GUID across loads.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
            InstallationGUID = Guid.NewGuid();
        }

        private string _SoftwareTitle;
        [Size(150)]
        public string SoftwareTitle
        {
            get { return _SoftwareTitle; }
            set { SetPropertyValue(nameof(SoftwareTitle), ref _SoftwareTitle, value); }
        }

        private string _SoftwareVersion;
        /// <summary>
        /// Free text with XPO's default string length, unlike the title, which is capped at 150
        /// characters.
        /// </summary>
        public string SoftwareVersion
        {
            get { return _SoftwareVersion; }
            set { SetPropertyValue(nameof(SoftwareVersion), ref _SoftwareVersion, value); }
        }

        private string _IconPath;
        /// <summary>
        /// Stored with unlimited size, so a path of any length fits.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string IconPath
        {
            get { return _IconPath; }
            set { SetPropertyValue(nameof(IconPath), ref _IconPath, value); }
        }

        private string _SoftwareSkin;
        /// <summary>
        /// The skin the software is shown in
        /// </summary>
        public string SoftwareSkin
        {
            get { return _SoftwareSkin; }
            set { SetPropertyValue(nameof(SoftwareSkin), ref _SoftwareSkin, value); }
        }

        private Guid _InstallationGUID;
        public Guid InstallationGUID
        {
            get { return _InstallationGUID; }
            set { SetPropertyValue(nameof(InstallationGUID), ref _InstallationGUID, value); }
        }

        private bool _Brandable;
        /// <summary>
        /// Whether the software may be branded
        /// </summary>
        public bool Brandable
        {
            get { return _Brandable; }
            set { SetPropertyValue(nameof(Brandable), ref _Brandable, value); }
        }

        /// <summary>
        /// Stored per software, apart from LicenseObject.TrialPeriodDays, which is a separate count
        /// with its own default of 30.
        /// </summary>
        private int _TrialPeriod;
        /// <summary>
        /// The length of the software's trial, in days
        /// </summary>
        public int TrialPeriod
        {
            get { return _TrialPeriod; }
            set { SetPropertyValue(nameof(TrialPeriod), ref _TrialPeriod, value); }
        }

        private string _TrialHtml;
        /// <summary>
        /// The text the software's trial form shows
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string TrialHtml
        {
            get { return _TrialHtml; }
            set { SetPropertyValue(nameof(TrialHtml), ref _TrialHtml, value); }
        }

        [Association("Software-Forms"), Aggregated]
        public XPCollection<FormObject> Forms
        {
            get { return GetCollection<FormObject>(nameof(Forms)); }
        }

        /// <summary>
        /// Aggregated: deleting the software deletes its add-on rows too.
        /// </summary>
        [Association("Software-Addons"), Aggregated]
        public XPCollection<SoftwareAddonObject> Addons
        {
            get { return GetCollection<SoftwareAddonObject>(nameof(Addons)); }
        }
    }
}
