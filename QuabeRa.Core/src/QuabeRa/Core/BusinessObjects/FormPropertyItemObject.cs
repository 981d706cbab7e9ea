/*
 * One pickable entry of a form's editor: the text it shows and the value it stands for. It is
 * owned by a FormPropertyObject through "Property-Items" and deleted with it.
 */
using DevExpress.Xpo;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>
    /// An item an editor of a form offers to pick
    /// </summary>
    public class FormPropertyItemObject : TigerObjectBase
    {
        public FormPropertyItemObject(Session session) : base(session)
        {
        }

        private string _Caption;
        public string Caption
        {
            get { return _Caption; }
            set { SetPropertyValue(nameof(Caption), ref _Caption, value); }
        }

        private string _ItemValue;
        public string ItemValue
        {
            get { return _ItemValue; }
            set { SetPropertyValue(nameof(ItemValue), ref _ItemValue, value); }
        }

        private FormPropertyObject _Property;
        /// <summary>
        /// The association name pairs this reference with FormPropertyObject.PropertyItems, so a
        /// rename must change both.
        /// </summary>
        [Association("Property-Items")]
        public FormPropertyObject Property
        {
            get { return _Property; }
            set { SetPropertyValue(nameof(Property), ref _Property, value); }
        }
    }
}
