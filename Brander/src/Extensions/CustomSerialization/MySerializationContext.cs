/*
 * A serialization context that widens which properties take part. Browsable properties without an
 * XtraSerializableProperty mark are given one. When a stored property collection is supplied, only
 * properties named in it are returned, in the store's order.
 */
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Serializing.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brander.Extensions.CustomSerialization {
    public class MySerializationContext : SerializationContext {
        public MySerializationContext() {
        }
        /// <summary>
        /// Runs on the pairs built from GetProperties, each holding its declared mark or null;
        /// unmarked non-browsable properties keep a null mark.
        /// </summary>
        protected override void CustomGetSerializableProperties(object obj, List<SerializablePropertyDescriptorPair> pairsList, PropertyDescriptorCollection props) {
            base.CustomGetSerializableProperties(obj, pairsList, props);
            for (int i = 0; i < pairsList.Count; i++) {
                SerializablePropertyDescriptorPair pair = pairsList[i];
                PropertyDescriptor prop = pair.Property;
                if (pair.Attribute == null && prop.IsBrowsable) {
                    // String counts as a class, so it is excluded explicitly; other reference
                    // types are marked Content so their members are handled nested, while value
                    // types and strings get a plain mark.
                    if (prop.PropertyType != typeof(string) && prop.PropertyType.IsClass) {
                        pair = new SerializablePropertyDescriptorPair(prop, new XtraSerializableProperty(XtraSerializationVisibility.Content));
                    }
                    else {
                        pair = new SerializablePropertyDescriptorPair(prop, new XtraSerializableProperty());
                    }
                    // Replacing at the same index keeps the list's length and order, so the loop
                    // index stays valid.
                    pairsList.RemoveAt(i);
                    pairsList.Insert(i, pair);
                }
            }
        }

        protected override PropertyDescriptorCollection GetProperties(object obj, IXtraPropertyCollection store) {
            PropertyDescriptorCollection result = base.GetProperties(obj, store);
            if (store == null) return result;
            // Example: a store holding Name, Size and Old, read onto an object with Name, Size and
            // Color, yields Name then Size; Old has no descriptor and Color is not stored.
            PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);
            foreach (XtraPropertyInfo info in store) {
                PropertyDescriptor prop = result[info.Name];
                if (prop != null)
                    props.Add(prop);
            }
            return props;
        }
    }
}
