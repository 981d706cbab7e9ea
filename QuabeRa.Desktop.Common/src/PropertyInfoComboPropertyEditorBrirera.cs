/*
 * Fills an image combo box with the persistent properties of an XPO class that are offered for
 * picking. These are public and browsable, and they are not keys, collections, associations or
 * aggregates, nor stored as byte arrays, object types or file data. Each entry shows the property
 * name and carries its XPMemberInfo, from which SelectedPropertyType reads the storage type.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using DevExpress.Persistent.BaseImpl;
using System.ComponentModel;

namespace QuabeRa.Desktop.Common {
    public class PropertyInfoComboPropertyEditorBrirera : ImageComboBoxEdit {
        public PropertyInfoComboPropertyEditorBrirera() : base() { }
        public void SetPropertyFields(XPClassInfo type) {
            //Filter Calculated Columns & Invisible Columns
            Properties.Items.Clear();
            // The list is cleared first, so each call replaces the previous entries instead of
            // adding to them.
            foreach (XPMemberInfo info in type.PersistentProperties) {
                if (!info.IsKey && IsBrowsable(info.Attributes) &&
                    !(info.StorageType == typeof(byte[])) &&
                    !(info.StorageType == typeof(XPObjectType)) &&
                    !(info.StorageType == typeof(FileData)) &&
                    !info.IsCollection && !info.IsAssociation && !info.IsAggregated && info.IsPublic) {
                    Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(info.Name, info));
                }
            }
        }

        public Type SelectedPropertyType {
            get {
                // Returns null when nothing is selected; otherwise returns the storage type of the
                // chosen member.
                return SelectedItem != null ? ((SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem).Value as XPMemberInfo).StorageType : null;
            }
        }
        public string SelectedPropertyName {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// The first attribute whose exact type is BrowsableAttribute decides, so subclasses do not
        /// count, and a member with no such attribute is treated as browsable.
        /// </summary>
        private bool IsBrowsable(Attribute[] atts) {
            for (int i = 0; i < atts.Length; i++) {
                if (atts[i].GetType() == typeof(BrowsableAttribute))
                    return ((BrowsableAttribute)atts[i]).Browsable;
            } return true;
        }
    }
}
