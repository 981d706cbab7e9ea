// Stand-in for DevExpress serializing: decides which properties of an object are serialized and in what order
// (marked properties, by their order); derived contexts can mark more.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.Utils.Serializing.Helpers
{
    public class SerializationContext
    {
        /// <summary>
        /// Every property with its mark (or null), after CustomGetSerializableProperties, ordered by mark order.
        /// </summary>
        public List<SerializablePropertyDescriptorPair> GetSerializableProperties(object obj, IXtraPropertyCollection store)
        {
            PropertyDescriptorCollection props = GetProperties(obj, store);
            List<SerializablePropertyDescriptorPair> pairs = new List<SerializablePropertyDescriptorPair>();
            foreach (PropertyDescriptor prop in props)
            {
                XtraSerializableProperty attribute = prop.Attributes[typeof(XtraSerializableProperty)] as XtraSerializableProperty;
                pairs.Add(new SerializablePropertyDescriptorPair(prop, attribute));
            }
            CustomGetSerializableProperties(obj, pairs, props);
            return pairs.OrderBy(p => p.Attribute == null ? 0 : p.Attribute.Order).ToList();
        }

        protected virtual void CustomGetSerializableProperties(object obj, List<SerializablePropertyDescriptorPair> pairsList, PropertyDescriptorCollection props)
        {
        }

        protected virtual PropertyDescriptorCollection GetProperties(object obj, IXtraPropertyCollection store)
        {
            return TypeDescriptor.GetProperties(obj);
        }
    }
}
