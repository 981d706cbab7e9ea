/*
 * Lets a DevExpress XML serializer use custom serialize and deserialize helpers, and defines a
 * list of ObjectInfo entries that the deserializer fills item by item. Each ObjectInfo holds an
 * object together with its runtime Type and, for controls, the control's Name. When an entry is
 * restored, setting Type first creates a default instance, so later properties have an object to
 * apply to.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Serializing.Helpers;

namespace Brander.Extensions.CustomSerialization
{
    public class MyXmlXtraSerializer : XmlXtraSerializer
    {
        public MyXmlXtraSerializer():base()
        {
        }

        protected override SerializeHelper CreateSerializeHelper(object rootObj, bool useRootObj)
        {
            // Without useRootObj the helper is built with no root object.
            if (!useRootObj) return new MySerializeHelper();
            return new MySerializeHelper(rootObj);
        }

        protected override DeserializeHelper CreateDeserializeHelper(object rootObj, bool useRootObj)
        {
            if (!useRootObj) return new MyDeserializeHelper();
            return new MyDeserializeHelper(rootObj);
        }

    }

    public class ObjectInfoCollection : IXtraSupportDeserializeCollectionItem
    {
        private List<ObjectInfo> _Collection;

        public ObjectInfoCollection()
        {
            _Collection = new List<ObjectInfo>();
        }

        [XtraSerializableProperty(XtraSerializationVisibility.Collection, true)]
        public List<ObjectInfo> Collection
        {
            get { return _Collection; }
            set { _Collection = value; }
        }

        /// <summary>
        /// For each stored item the deserializer gets a new empty ObjectInfo, already appended, and
        /// fills its properties in place; propertyName and e are ignored.
        /// </summary>
        public object CreateCollectionItem(string propertyName, XtraItemEventArgs e)
        {
            ObjectInfo objInfo = new ObjectInfo();
            this.Collection.Add(objInfo);
            return objInfo;
        }

        /// <summary>
        /// Does nothing, so items stay in the order CreateCollectionItem appended them.
        /// </summary>
        public void SetIndexCollectionItem(string propertyName, XtraSetItemIndexEventArgs e)
        {
        }
    }

    public class ObjectInfo
    {
        private System.Type _Type;
        private object _SerializableObject;

        public ObjectInfo(object serializableObject)
        {
            this.SerializableObject = serializableObject;
        }

        public ObjectInfo()
        {
        }

        [XtraSerializableProperty()]
        public System.Type Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                // Creates an instance only when none is assigned yet; if the type cannot be
                // created, the exception is swallowed and SerializableObject stays null.
                try
                {
                    if (_SerializableObject == null) _SerializableObject = System.Activator.CreateInstance(_Type);
                }
                catch { }
            }
        }

        [XtraSerializableProperty(XtraSerializationVisibility.Reference)]
        public object SerializableObject
        {
            get { return _SerializableObject; }
            set
            {
                _SerializableObject = value;
                // Keeps Type matching the assigned object's runtime type.
                _Type = _SerializableObject.GetType();
            }
        }

        [XtraSerializableProperty(2)]
        public string SerializableObjectName
        {
            get
            {
                // For objects that are not controls, the name reads as empty and writes are
                // dropped.
                if (this.SerializableObject is Control)
                    return (SerializableObject as Control).Name;
                return string.Empty;
            }
            set
            {
                if (this.SerializableObject is Control)
                    (SerializableObject as Control).Name = value;
            }
        }
    }

   
}
