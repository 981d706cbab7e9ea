/*
 * Records whether one add-on module, a SoftwareComponent value, is enabled for a software. It is
 * linked to that software through "Software-Addons" and deleted with it.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Enums;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// An add-on module of a software and whether it is enabled
    /// </summary>
    public class SoftwareAddonObject : TigerObjectBase
    {
        public SoftwareAddonObject(Session session) : base(session)
        {
        }

        private SoftwareComponent _Addon;
        /// <summary>
        /// XPO stores the enum as its underlying integer, so reordering SoftwareComponent's members
        /// would change what stored rows mean.
        /// </summary>
        public SoftwareComponent Addon
        {
            get { return _Addon; }
            set { SetPropertyValue(nameof(Addon), ref _Addon, value); }
        }

        private bool _IsEnabled;
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { SetPropertyValue(nameof(IsEnabled), ref _IsEnabled, value); }
        }

        private SoftwareObject _Software;
        [Association("Software-Addons")]
        public SoftwareObject Software
        {
            get { return _Software; }
            set { SetPropertyValue(nameof(Software), ref _Software, value); }
        }
    }
}
