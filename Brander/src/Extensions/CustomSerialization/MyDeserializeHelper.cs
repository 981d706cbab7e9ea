/*
 * A DeserializeHelper whose constructors only forward to the base and whose serialization context
 * is a MySerializationContext, so reading uses that context's property rules.
 */
using DevExpress.Utils.Serializing.Helpers;

namespace Brander.Extensions.CustomSerialization {
    public class MyDeserializeHelper : DeserializeHelper {
        public MyDeserializeHelper(object rootObject) : base(rootObject) { }
        public MyDeserializeHelper(object rootObject, bool resetProperties) : base(rootObject, resetProperties) { }
        public MyDeserializeHelper(object rootObject, bool resetProperties, SerializationContext context) : base(rootObject, resetProperties, context) { }

        public MyDeserializeHelper() : base() {
        }

        /// <summary>
        /// Returns a fresh context on each call.
        /// </summary>
        protected override SerializationContext CreateSerializationContext() {
            return new MySerializationContext();
        }
    }
}
