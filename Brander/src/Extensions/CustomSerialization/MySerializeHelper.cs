/*
 * A SerializeHelper that, like MySerializationContext, gives unmarked browsable properties a mark
 * while writing. The base serializer then receives them as marked, even though no
 * XtraSerializableProperty attribute is declared on them.
 */
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Serializing.Helpers;
using System;
using System.ComponentModel;
namespace Brander.Extensions.CustomSerialization {
    public class MySerializeHelper : SerializeHelper {
        public MySerializeHelper() {
        }
        public MySerializeHelper(object rootObject)
            : base(rootObject) {
        }
        public MySerializeHelper(object rootObject, SerializationContext context)
            : base(rootObject, context) {
        }
        protected override void SerializeProperty(XtraPropertyInfoCollection store, object obj, SerializablePropertyDescriptorPair pair, XtraSerializationFlags parentFlags, OptionsLayoutBase options) {
            PropertyDescriptor prop = pair.Property;
            // Unlike the context, this marks a property only when its descriptor says the value
            // should be serialized; otherwise the pair reaches the base unchanged, still with a
            // null mark.
            if (pair.Attribute == null && prop.IsBrowsable && prop.ShouldSerializeValue(obj)) {
                // Non-string reference types are marked for content; value types and strings get a
                // plain mark.
                if (prop.PropertyType != typeof(string) && prop.PropertyType.IsClass) {
                    pair = new SerializablePropertyDescriptorPair(prop, new XtraSerializableProperty(XtraSerializationVisibility.Content));
                }
                else {
                    pair = new SerializablePropertyDescriptorPair(prop, new XtraSerializableProperty());
                }
            }
            base.SerializeProperty(store, obj, pair, parentFlags, options);
        }
    }
}
