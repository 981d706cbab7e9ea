using System;

namespace QuabeRa.Utils.Events
{
    /// <summary>
    /// An event about one object, carrying the object's type
    /// </summary>
    public abstract class ObjectEventBase
    {
        protected ObjectEventBase(object item)
        {
            ObjectType = item == null ? null : item.GetType();
        }

        public Type ObjectType { get; private set; }
    }
}
