/*
 * One editor of a form, persisted under its FormObject through "Form-Properties" and owning its
 * pick items through "Property-Items". Both ends of each association name the same string, so a
 * rename must change both.
 */
using DevExpress.Xpo;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// One editor of a form: the property it edits, its caption, its kind (PropertyType, e.g.
    /// Color or Memo; none: text) and the items it offers
    /// </summary>
    public class FormPropertyObject : TigerObjectBase
    {
        public FormPropertyObject(Session session) : base(session)
        {
        }

        private string _PropertyName;
        /// <summary>
        /// PropertyName is capped at 150 characters, while PropertyCaption and PropertyType get
        /// XPO's default string length.
        /// </summary>
        [Size(150)]
        public string PropertyName
        {
            get { return _PropertyName; }
            set { SetPropertyValue(nameof(PropertyName), ref _PropertyName, value); }
        }

        private string _PropertyCaption;
        public string PropertyCaption
        {
            get { return _PropertyCaption; }
            set { SetPropertyValue(nameof(PropertyCaption), ref _PropertyCaption, value); }
        }

        private string _PropertyType;
        /// <summary>
        /// PropertyType is free text, not an enum, and no value is checked here.
        /// </summary>
        public string PropertyType
        {
            get { return _PropertyType; }
            set { SetPropertyValue(nameof(PropertyType), ref _PropertyType, value); }
        }

        private FormObject _Form;
        [Association("Form-Properties")]
        public FormObject Form
        {
            get { return _Form; }
            set { SetPropertyValue(nameof(Form), ref _Form, value); }
        }

        /// <summary>
        /// Aggregated: items are saved and deleted with the editor, so deleting a FormObject
        /// removes its editors and, in turn, their items.
        /// </summary>
        [Association("Property-Items"), Aggregated]
        public XPCollection<FormPropertyItemObject> PropertyItems
        {
            get { return GetCollection<FormPropertyItemObject>(nameof(PropertyItems)); }
        }
    }
}
