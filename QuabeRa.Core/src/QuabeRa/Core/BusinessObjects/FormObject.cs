/*
 * A form of a software, persisted under its SoftwareObject through "Software-Forms" and owning its
 * editors through "Form-Properties". Each association pairs with the property of the same name on
 * the other class.
 */
using System.Drawing;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// One form of a software, with the image it is shown by
    /// </summary>
    public class FormObject : TigerObjectBase
    {
        public FormObject(Session session) : base(session)
        {
        }

        private string _Name;
        /// <summary>
        /// Names longer than 150 characters don't fit the column, and SoftwareTypeHelper finds the
        /// form's generated class by this name with its spaces removed.
        /// </summary>
        [Size(150)]
        public string Name
        {
            get { return _Name; }
            set { SetPropertyValue(nameof(Name), ref _Name, value); }
        }

        private string _FormImageName;
        public string FormImageName
        {
            get { return _FormImageName; }
            set { SetPropertyValue(nameof(FormImageName), ref _FormImageName, value); }
        }

        private Image _FormImage;
        /// <summary>
        /// The converter lets XPO store the Image as bytes in the data file.
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter))]
        public Image FormImage
        {
            get { return _FormImage; }
            set { SetPropertyValue(nameof(FormImage), ref _FormImage, value); }
        }

        /// <summary>
        /// Aggregated: the editors are saved and deleted along with the form.
        /// </summary>
        [Association("Form-Properties"), Aggregated]
        public XPCollection<FormPropertyObject> Properties
        {
            get { return GetCollection<FormPropertyObject>(nameof(Properties)); }
        }

        private SoftwareObject _Software;
        [Association("Software-Forms")]
        public SoftwareObject Software
        {
            get { return _Software; }
            set { SetPropertyValue(nameof(Software), ref _Software, value); }
        }
    }
}
