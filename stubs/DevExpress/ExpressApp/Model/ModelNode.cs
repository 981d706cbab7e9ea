// Stand-in for DevExpress XAF: a node of the application model: an element of the model differences file whose
// attributes hold the values of the node's interface and of the interfaces added to it, by property name.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml.Linq;
using DevExpress.Xpo.Metadata;

namespace DevExpress.ExpressApp.Model
{
    internal class ModelNode : RealProxy, IRemotingTypeInfo
    {
        private readonly Type[] interfaces;

        private ModelNode(XElement element, Type[] interfaces)
            : base(interfaces[0])
        {
            Element = element;
            this.interfaces = interfaces;
        }

        public XElement Element { get; private set; }

        public string TypeName { get; set; }

        /// <summary>The node of an element as its interface, castable to the interfaces added to it.</summary>
        public static T Create<T>(XElement element, ModelInterfaceExtenders extenders)
        {
            Type[] interfaces = new[] { typeof(T) }.Concat(extenders.Extensions.Where(e => e.Key == typeof(T)).Select(e => e.Value)).ToArray();
            return (T)new ModelNode(element, interfaces).GetTransparentProxy();
        }

        public static XElement GetElement(object node)
        {
            return ((ModelNode)RemotingServices.GetRealProxy(node)).Element;
        }

        public bool CanCastTo(Type fromType, object o)
        {
            return interfaces.Any(fromType.IsAssignableFrom);
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            string name = call.MethodName.Substring(4);
            if (call.MethodName.StartsWith("set_"))
            {
                Element.SetAttributeValue(name, XPMemberInfo.Format(call.Args[0]));
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            string text = (string)Element.Attribute(name);
            object result = text == null ? (type.IsValueType ? Activator.CreateInstance(type) : null) : XPMemberInfo.Parse(type, text);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
