// Stand-in for DevExpress serializing: restores an object's serialized properties from a property collection:
// values converted to the property's type, Content and Reference values restored into the object the property
// holds (made when missing), collection items made by the owner (IXtraSupportDeserializeCollectionItem) or added.
// A property whose value cannot be restored (no conversion, no way to make it) is left as it is.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Utils.Serializing.Helpers
{
    public class DeserializeHelper
    {
        public DeserializeHelper() : this(null, false, null)
        {
        }

        public DeserializeHelper(object rootObject) : this(rootObject, false, null)
        {
        }

        public DeserializeHelper(object rootObject, bool resetProperties) : this(rootObject, resetProperties, null)
        {
        }

        public DeserializeHelper(object rootObject, bool resetProperties, SerializationContext context)
        {
            RootObject = rootObject;
            ResetProperties = resetProperties;
            Context = context ?? CreateSerializationContext();
        }

        public object RootObject { get; private set; }

        public bool ResetProperties { get; private set; }

        public SerializationContext Context { get; private set; }

        protected virtual SerializationContext CreateSerializationContext()
        {
            return new SerializationContext();
        }

        /// <summary>
        /// The options are passed down but never read here, so every property found in the store is
        /// restored, whereas DevExpress uses layout options to restore only the chosen parts of a
        /// layout.
        /// </summary>
        public void DeserializeObject(object obj, IXtraPropertyCollection store, OptionsLayoutBase options)
        {
            if (obj == null || store == null)
            {
                return;
            }
            foreach (SerializablePropertyDescriptorPair pair in Context.GetSerializableProperties(obj, store))
            {
                XtraPropertyInfo info = store[pair.Property.Name];
                if (pair.Attribute == null || pair.Attribute.Visibility == XtraSerializationVisibility.Hidden)
                {
                    continue;
                }
                if (info == null)
                {
                    if (ResetProperties && pair.Property.CanResetValue(obj))
                    {
                        pair.Property.ResetValue(obj);
                    }
                    continue;
                }
                try
                {
                    DeserializeProperty(obj, pair, info, options);
                }
                catch (Exception ex) when (ex is NotSupportedException || ex is ArgumentException || ex is FormatException || ex is MissingMethodException || ex is InvalidOperationException || ex is System.Reflection.TargetInvocationException)
                {
                }
            }
        }

        void DeserializeProperty(object obj, SerializablePropertyDescriptorPair pair, XtraPropertyInfo info, OptionsLayoutBase options)
        {
            PropertyDescriptor prop = pair.Property;
            switch (pair.Attribute.Visibility)
            {
                case XtraSerializationVisibility.Visible:
                    if (!prop.IsReadOnly)
                    {
                        prop.SetValue(obj, ConvertValue(info.Value, prop.PropertyType));
                    }
                    break;
                case XtraSerializationVisibility.Collection:
                    DeserializeCollection(obj, prop, pair.Attribute, info, options);
                    break;
                default:
                    object value = prop.GetValue(obj);
                    if (info.IsNull)
                    {
                        if (!prop.IsReadOnly)
                        {
                            prop.SetValue(obj, null);
                        }
                        return;
                    }
                    if (value == null && !prop.IsReadOnly)
                    {
                        value = Activator.CreateInstance(info.PropertyType ?? prop.PropertyType);
                        prop.SetValue(obj, value);
                    }
                    DeserializeObject(value, info.ChildProperties, options);
                    break;
            }
        }

        void DeserializeCollection(object obj, PropertyDescriptor prop, XtraSerializableProperty attribute, XtraPropertyInfo info, OptionsLayoutBase options)
        {
            object collection = prop.GetValue(obj);
            IList list = collection as IList;
            if (attribute.ClearCollection && list != null)
            {
                list.Clear();
            }
            IXtraSupportDeserializeCollectionItem owner = obj as IXtraSupportDeserializeCollectionItem;
            for (int i = 0; i < info.ChildProperties.Count; i++)
            {
                XtraPropertyInfo itemInfo = info.ChildProperties[i];
                object item;
                if (owner != null)
                {
                    item = owner.CreateCollectionItem(prop.Name, new XtraItemEventArgs(RootObject, obj, collection, itemInfo, i));
                }
                else if (list != null && itemInfo.PropertyType != null)
                {
                    item = itemInfo.IsKey ? Activator.CreateInstance(itemInfo.PropertyType) : ConvertValue(itemInfo.Value, itemInfo.PropertyType);
                    list.Add(item);
                }
                else
                {
                    continue;
                }
                if (item == null)
                {
                    continue;
                }
                if (itemInfo.HasChildren)
                {
                    DeserializeObject(item, itemInfo.ChildProperties, options);
                }
                if (owner != null)
                {
                    owner.SetIndexCollectionItem(prop.Name, new XtraSetItemIndexEventArgs(RootObject, obj, collection, itemInfo, i, item));
                }
            }
        }

        /// <summary>
        /// Converts a read value (text from XML, or the value itself) to the property's type.
        /// </summary>
        internal static object ConvertValue(object value, Type type)
        {
            string text = value as string;
            if (text == null || type == typeof(string) || type == typeof(object))
            {
                return value;
            }
            if (type == typeof(Type))
            {
                return Type.GetType(text, false);
            }
            return TypeDescriptor.GetConverter(type).ConvertFrom(null, CultureInfo.InvariantCulture, text);
        }

        internal static string ConvertToText(object value)
        {
            Type type = value as Type;
            if (type != null)
            {
                return type.AssemblyQualifiedName;
            }
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToString(null, CultureInfo.InvariantCulture, value);
        }
    }
}
