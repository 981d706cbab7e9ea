// Stand-in for Windows Workflow (System.Activities): reads workflow XAML over Mono's System.Xaml.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;
using System.Xaml;
using System.Xml.Linq;

namespace System.Activities.XamlIntegration
{
    /// <summary>
    /// Reads workflow XAML: a root with x:Class and x:Members becomes a DynamicActivity; elements
    /// of the activities namespace and of clr-namespace:...;assembly=... namespaces become objects,
    /// their attributes and property elements set members, and an argument written "[...]" keeps
    /// its expression (ExpressionEvaluator's subset); an element of those namespaces naming a type
    /// that is not found is an error. Elements of other namespaces, such as the designer's view
    /// state, are left out.
    /// </summary>
    public static class ActivityXamlServices
    {
        private static readonly XNamespace Activities = "http://schemas.microsoft.com/netfx/2009/xaml/activities";
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        public static Activity Load(TextReader textReader)
        {
            XElement root = XDocument.Load(textReader).Root;
            XAttribute className = root.Attribute(Xaml + "Class");
            if (className == null)
            {
                return (Activity)Create(root);
            }
            DynamicActivity activity = new DynamicActivity { Name = className.Value, DisplayName = className.Value };
            foreach (XElement member in root.Elements(Xaml + "Members").Elements(Xaml + "Property"))
            {
                activity.Properties.Add(new DynamicActivityProperty { Name = (string)member.Attribute("Name"), Type = ParseType(member, (string)member.Attribute("Type")) });
            }
            XElement body = root.Elements().FirstOrDefault(e => !e.Name.LocalName.Contains(".") && NamesType(e));
            if (body != null)
            {
                Activity implementation = (Activity)Create(body);
                activity.Implementation = () => implementation;
            }
            return activity;
        }

        private static object Create(XElement element)
        {
            XAttribute typeArguments = element.Attribute(Xaml + "TypeArguments");
            Type[] arguments = typeArguments == null ? null : SplitTopLevel(typeArguments.Value).Select(t => ParseType(element, t)).ToArray();
            Type type = FindType(element, element.Name, arguments);
            if (type == null)
            {
                throw new XamlParseException(string.Format("The type of '{0}' is not known.", element.Name));
            }
            if (typeof(Argument).IsAssignableFrom(type))
            {
                return CreateArgument(type, element.Value);
            }
            object instance = Activator.CreateInstance(type);
            foreach (XAttribute attribute in element.Attributes().Where(a => a.Name.Namespace == XNamespace.None))
            {
                SetMember(instance, attribute.Name.LocalName, attribute.Value);
            }
            foreach (XElement child in element.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    Type owner = child.Name.Namespace + parts[0] == element.Name ? type : FindType(element, child.Name.Namespace + parts[0], null);
                    PropertyInfo property = owner != null && owner.IsAssignableFrom(type) ? type.GetProperty(parts[1]) : null;
                    // A property element naming no property of the object's type is dropped
                    // silently here, while the XAML reader of System.Xaml fails on an unknown
                    // member.
                    if (property != null)
                    {
                        SetPropertyElement(instance, property, child);
                    }
                }
                else if (NamesType(child))
                {
                    ContentPropertyAttribute content = (ContentPropertyAttribute)Attribute.GetCustomAttribute(type, typeof(ContentPropertyAttribute));
                    if (content == null)
                    {
                        throw new XamlParseException(string.Format("'{0}' has no content property for '{1}'.", type.Name, child.Name.LocalName));
                    }
                    AddOrSet(instance, type.GetProperty(content.Name), Create(child));
                }
            }
            return instance;
        }

        private static void SetPropertyElement(object instance, PropertyInfo property, XElement element)
        {
            if (!element.HasElements)
            {
                SetMember(instance, property.Name, element.Value);
                return;
            }
            foreach (XElement child in element.Elements())
            {
                if (NamesType(child))
                {
                    AddOrSet(instance, property, Create(child));
                }
            }
        }

        private static bool NamesType(XElement element)
        {
            return element.Name.Namespace == Activities || element.Name.NamespaceName.StartsWith("clr-namespace:") || FindType(element, element.Name, null) != null || element.Attribute(Xaml + "TypeArguments") != null;
        }

        private static void AddOrSet(object instance, PropertyInfo property, object value)
        {
            object current = property.GetValue(instance, null);
            if (current is IList && !(current is Array))
            {
                ((IList)current).Add(value);
            }
            else
            {
                property.SetValue(instance, value, null);
            }
        }

        private static void SetMember(object instance, string name, string text)
        {
            PropertyInfo property = instance.GetType().GetProperty(name);
            if (instance is Variable && name == "Default" && IsExpression(text))
            {
                ((Variable)instance).DefaultExpression = text.Substring(1, text.Length - 2);
            }
            else if (property == null)
            {
                throw new XamlParseException(string.Format("'{0}' has no member '{1}'.", instance.GetType().Name, name));
            }
            else if (typeof(Argument).IsAssignableFrom(property.PropertyType))
            {
                property.SetValue(instance, CreateArgument(property.PropertyType, text), null);
            }
            else
            {
                property.SetValue(instance, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(text), null);
            }
        }

        private static Argument CreateArgument(Type argumentType, string text)
        {
            if (argumentType.IsAbstract)
            {
                throw new XamlParseException(string.Format("The type of the argument '{0}' is not given.", text));
            }
            Argument argument = (Argument)Activator.CreateInstance(argumentType);
            if (IsExpression(text))
            {
                argument.ExpressionText = text.Substring(1, text.Length - 2);
            }
            else
            {
                argument.Constant = TypeDescriptor.GetConverter(argument.ArgumentType).ConvertFromInvariantString(text);
            }
            return argument;
        }

        private static bool IsExpression(string text)
        {
            return text.StartsWith("[") && text.EndsWith("]");
        }

        /// <summary>
        /// A type written as XAML names it: prefix:Name, with type arguments in brackets, such as
        /// InArgument(x:String)
        /// </summary>
        private static Type ParseType(XElement scope, string text)
        {
            text = text.Trim();
            int open = text.IndexOf('(');
            Type[] arguments = open < 0 ? null : SplitTopLevel(text.Substring(open + 1, text.LastIndexOf(')') - open - 1)).Select(t => ParseType(scope, t)).ToArray();
            string name = open < 0 ? text : text.Substring(0, open);
            int colon = name.IndexOf(':');
            XNamespace ns = colon < 0 ? scope.GetDefaultNamespace() : scope.GetNamespaceOfPrefix(name.Substring(0, colon));
            Type type = FindType(scope, ns + name.Substring(colon + 1), arguments);
            if (type == null)
            {
                throw new XamlParseException(string.Format("The type '{0}' is not known.", text));
            }
            return type;
        }

        private static IEnumerable<string> SplitTopLevel(string text)
        {
            int depth = 0, start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                depth += text[i] == '(' ? 1 : text[i] == ')' ? -1 : 0;
                if (text[i] == ',' && depth == 0)
                {
                    yield return text.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return text.Substring(start);
        }

        private static Type FindType(XElement scope, XName name, Type[] arguments)
        {
            string typeName = name.LocalName + (arguments == null ? "" : "`" + arguments.Length);
            IEnumerable<string> candidates;
            if (name.Namespace == Xaml)
            {
                candidates = new[] { "System." + typeName };
            }
            else if (name.Namespace == Activities)
            {
                // Only System.Activities and System.Activities.Statements are searched, so types
                // such as those of System.Activities.Expressions, which the library's activities
                // namespace also covers, are not found here.
                candidates = new[] { "System.Activities." + typeName, "System.Activities.Statements." + typeName };
            }
            else if (name.NamespaceName.StartsWith("clr-namespace:"))
            {
                string[] parts = name.NamespaceName.Substring("clr-namespace:".Length).Split(';');
                string assembly = parts.Length > 1 ? parts[1].Substring(parts[1].IndexOf('=') + 1) : null;
                candidates = new[] { parts[0] + "." + typeName + (assembly == null ? "" : ", " + assembly) };
            }
            else
            {
                return null;
            }
            foreach (string candidate in candidates)
            {
                Type type = FindLoaded(candidate) ?? Type.GetType(candidate) ?? typeof(Activity).Assembly.GetType(candidate);
                if (type != null)
                {
                    return arguments == null ? type : type.MakeGenericType(arguments);
                }
            }
            return null;
        }

        /// <summary>
        /// The type in the first loaded assembly of that name that holds it, as the data layer
        /// resolves classes, so that a generated class is the same type for both
        /// </summary>
        private static Type FindLoaded(string assemblyQualifiedName)
        {
            string[] parts = assemblyQualifiedName.Split(new[] { ", " }, StringSplitOptions.None);
            return parts.Length < 2 ? null : AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == parts[1]).Select(a => a.GetType(parts[0])).FirstOrDefault(t => t != null);
        }
    }
}
