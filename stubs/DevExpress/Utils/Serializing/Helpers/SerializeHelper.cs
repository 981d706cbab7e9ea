// Stand-in for DevExpress serializing: writes an object's serialized properties into a property collection:
// values as they are, Content and Reference values as their own properties, collections item by item. An object
// already being written further up is not written again (no endless loops through back references).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Utils.Serializing.Helpers
{
    public class SerializeHelper
    {
        readonly List<object> path = new List<object>();

        public SerializeHelper() : this(null, null)
        {
        }

        public SerializeHelper(object rootObject) : this(rootObject, null)
        {
        }

        public SerializeHelper(object rootObject, SerializationContext context)
        {
            RootObject = rootObject;
            Context = context ?? CreateSerializationContext();
        }

        public object RootObject { get; private set; }

        public SerializationContext Context { get; private set; }

        protected virtual SerializationContext CreateSerializationContext()
        {
            return new SerializationContext();
        }

        /// <summary>
        /// The options are passed down but never read here, so every marked property is written,
        /// whereas DevExpress uses layout options to choose which parts of a layout go into the
        /// store.
        /// </summary>
        public IXtraPropertyCollection SerializeObject(object obj, OptionsLayoutBase options)
        {
            XtraPropertyInfoCollection store = new XtraPropertyInfoCollection();
            SerializeProperties(store, obj, XtraSerializationFlags.None, options);
            return store;
        }

        protected void SerializeProperties(XtraPropertyInfoCollection store, object obj, XtraSerializationFlags parentFlags, OptionsLayoutBase options)
        {
            foreach (SerializablePropertyDescriptorPair pair in Context.GetSerializableProperties(obj, null))
            {
                SerializeProperty(store, obj, pair, parentFlags, options);
            }
        }

        protected virtual void SerializeProperty(XtraPropertyInfoCollection store, object obj, SerializablePropertyDescriptorPair pair, XtraSerializationFlags parentFlags, OptionsLayoutBase options)
        {
            XtraSerializableProperty attribute = pair.Attribute;
            if (attribute == null || attribute.Visibility == XtraSerializationVisibility.Hidden)
            {
                return;
            }
            PropertyDescriptor prop = pair.Property;
            object value = prop.GetValue(obj);
            switch (attribute.Visibility)
            {
                case XtraSerializationVisibility.Visible:
                    store.Add(new XtraPropertyInfo(prop.Name, prop.PropertyType, value));
                    break;
                case XtraSerializationVisibility.Collection:
                    store.Add(SerializeCollection(prop, value as IEnumerable, attribute.Flags, options));
                    break;
                default:
                    if (value == null || !path.Contains(value))
                    {
                        store.Add(SerializeContent(prop.Name, value == null ? prop.PropertyType : value.GetType(), value, attribute.Flags, options));
                    }
                    break;
            }
        }

        XtraPropertyInfo SerializeContent(string name, System.Type type, object value, XtraSerializationFlags flags, OptionsLayoutBase options)
        {
            if (value == null)
            {
                return new XtraPropertyInfo(name, type, null);
            }
            XtraPropertyInfo info = new XtraPropertyInfo(name, type, null, true);
            path.Add(value);
            try
            {
                SerializeProperties(info.ChildProperties, value, flags, options);
            }
            finally
            {
                path.RemoveAt(path.Count - 1);
            }
            return info;
        }

        XtraPropertyInfo SerializeCollection(PropertyDescriptor prop, IEnumerable items, XtraSerializationFlags flags, OptionsLayoutBase options)
        {
            XtraPropertyInfo info = new XtraPropertyInfo(prop.Name, prop.PropertyType, null, true);
            if (items == null)
            {
                return info;
            }
            int index = 0;
            foreach (object item in items)
            {
                if (item != null && path.Contains(item))
                {
                    continue;
                }
                index++;
                string name = "Item" + index;
                if (item == null || item is string || item.GetType().IsPrimitive || item.GetType().IsEnum)
                {
                    info.ChildProperties.Add(new XtraPropertyInfo(name, item == null ? typeof(object) : item.GetType(), item));
                }
                else
                {
                    info.ChildProperties.Add(SerializeContent(name, item.GetType(), item, flags, options));
                }
            }
            info.Value = index;
            return info;
        }
    }
}
