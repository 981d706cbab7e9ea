// Stand-in for DevExpress serializing: saves an object's serialized properties to XML and
// restores them from it.
using System;
using System.IO;
using System.Xml.Linq;
using DevExpress.Utils.Serializing.Helpers;

namespace DevExpress.Utils.Serializing
{
    public class XmlXtraSerializer
    {
        public XmlXtraSerializer()
        {
        }

        public void SerializeObject(object obj, Stream stream, string appName)
        {
            SerializeObject(obj, stream, appName, OptionsLayoutBase.FullLayout);
        }

        public void SerializeObject(object obj, Stream stream, string appName, OptionsLayoutBase options)
        {
            IXtraPropertyCollection store = CreateSerializeHelper(obj, true).SerializeObject(obj, options);
            XElement root = new XElement("XtraSerializer", new XAttribute("version", "1.0"), new XAttribute("application", appName ?? string.Empty));
            Write(root, store, false);
            new XDocument(root).Save(stream);
        }

        public void DeserializeObject(object obj, Stream stream, string appName)
        {
            DeserializeObject(obj, stream, appName, OptionsLayoutBase.FullLayout);
        }

        public void DeserializeObject(object obj, Stream stream, string appName, OptionsLayoutBase options)
        {
            XElement root = XDocument.Load(stream).Root;
            XtraPropertyInfoCollection store = new XtraPropertyInfoCollection();
            Read(root, store);
            CreateDeserializeHelper(obj, true).DeserializeObject(obj, store, options);
        }

        protected virtual SerializeHelper CreateSerializeHelper(object rootObj, bool useRootObj)
        {
            return useRootObj ? new SerializeHelper(rootObj) : new SerializeHelper();
        }

        protected virtual DeserializeHelper CreateDeserializeHelper(object rootObj, bool useRootObj)
        {
            return useRootObj ? new DeserializeHelper(rootObj) : new DeserializeHelper();
        }

        /// <summary>
        /// Writes the properties; the type is written where restoring needs it: for objects and for collection items.
        /// </summary>
        static void Write(XElement parent, IXtraPropertyCollection store, bool collectionItems)
        {
            foreach (XtraPropertyInfo info in store)
            {
                XElement element = new XElement("property", new XAttribute("name", info.Name));
                if (info.PropertyType != null && (info.IsKey || collectionItems))
                {
                    element.Add(new XAttribute("type", info.PropertyType.FullName + ", " + info.PropertyType.Assembly.GetName().Name));
                }
                if (info.IsKey)
                {
                    element.Add(new XAttribute("iskey", "true"));
                    if (info.Value != null)
                    {
                        element.Add(new XAttribute("value", info.Value));
                    }
                    Write(element, info.ChildProperties, info.Value != null);
                }
                else if (info.Value == null)
                {
                    element.Add(new XAttribute("isnull", "true"));
                }
                else
                {
                    element.Value = DeserializeHelper.ConvertToText(info.Value);
                }
                parent.Add(element);
            }
        }

        static void Read(XElement parent, XtraPropertyInfoCollection store)
        {
            foreach (XElement element in parent.Elements("property"))
            {
                string typeName = (string)element.Attribute("type");
                Type type = typeName == null ? null : Type.GetType(typeName, false);
                bool isKey = (string)element.Attribute("iskey") == "true";
                bool isNull = (string)element.Attribute("isnull") == "true";
                XtraPropertyInfo info = new XtraPropertyInfo((string)element.Attribute("name"), type, isKey || isNull ? null : element.Value, isKey);
                if (isKey)
                {
                    Read(element, info.ChildProperties);
                }
                store.Add(info);
            }
        }
    }
}
