// Stand-in for Chilkat: one node of an XML document over System.Xml.Linq; several wrappers may hold the same node.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Chilkat
{
    public class Xml : ComponentBase
    {
        private XElement element;
        private string encoding = "utf-8";

        public Xml()
        {
            element = new XElement("root");
        }

        private Xml(XElement node)
        {
            element = node;
        }

        private static Xml Wrap(XElement node)
        {
            return node == null ? null : new Xml(node);
        }

        private static string TagOf(XElement node)
        {
            string prefix = node.GetPrefixOfNamespace(node.Name.Namespace);
            return string.IsNullOrEmpty(prefix) ? node.Name.LocalName : prefix + ":" + node.Name.LocalName;
        }

        private XName NameOf(string tag)
        {
            int colon = tag.IndexOf(':');
            return (colon < 0 ? element.GetDefaultNamespace() : element.GetNamespaceOfPrefix(tag.Substring(0, colon))) + tag.Substring(colon + 1);
        }

        private IEnumerable<XElement> Children(string tag)
        {
            return element.Elements().Where(c => TagOf(c) == tag);
        }

        #region Load and save

        public bool LoadXml(string xml)
        {
            return Try(() => element = XDocument.Parse(xml).Root);
        }

        public bool LoadXmlFile(string path)
        {
            return Try(() => element = XDocument.Load(path).Root);
        }

        public string Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        public string GetXml()
        {
            return string.Format("<?xml version=\"1.0\" encoding=\"{0}\" ?>\r\n{1}\r\n", encoding, RootElement);
        }

        public bool SaveXml(string path)
        {
            return Try(() => File.WriteAllText(path, GetXml(), System.Text.Encoding.GetEncoding(encoding)));
        }

        private XElement RootElement
        {
            get { return element.AncestorsAndSelf().Last(); }
        }

        public Xml GetRoot()
        {
            return Wrap(RootElement);
        }

        public Xml GetParent()
        {
            return Wrap(element.Parent);
        }

        #endregion

        #region Tag and content

        public string Tag
        {
            get { return TagOf(element); }
            set { element.Name = NameOf(value); }
        }

        public string Content
        {
            get { return string.Concat(element.Nodes().OfType<XText>().Select(t => t.Value)); }
            set
            {
                element.Nodes().OfType<XText>().Remove();
                element.AddFirst(new XText(value ?? string.Empty));
            }
        }

        #endregion

        #region Attributes

        public bool HasAttribute(string name)
        {
            return element.Attribute(name) != null;
        }

        public bool HasAttrWithValue(string name, string value)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute != null && attribute.Value == value;
        }

        public string GetAttrValue(string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        public bool AddOrUpdateAttribute(string name, string value)
        {
            return Try(() => element.SetAttributeValue(name, value));
        }

        public bool AddOrUpdateAttributeI(string name, int value)
        {
            return AddOrUpdateAttribute(name, value.ToString());
        }

        public bool RemoveAttribute(string name)
        {
            XAttribute attribute = element.Attribute(name);
            if (attribute == null)
            {
                return false;
            }
            attribute.Remove();
            return true;
        }

        public void RemoveAllAttributes()
        {
            element.RemoveAttributes();
        }

        #endregion

        #region Children

        public int NumChildren
        {
            get { return element.Elements().Count(); }
        }

        public Xml NewChild(string tag, string content)
        {
            XElement child = new XElement(NameOf(tag));
            if (!string.IsNullOrEmpty(content))
            {
                child.Value = content;
            }
            element.Add(child);
            return Wrap(child);
        }

        public Xml GetChild(int index)
        {
            return Wrap(element.Elements().ElementAtOrDefault(index));
        }

        public Xml FindChild(string tag)
        {
            return Wrap(Children(tag).FirstOrDefault());
        }

        public bool HasChildWithTag(string tag)
        {
            return Children(tag).Any();
        }

        public int NumChildrenHavingTag(string tag)
        {
            return Children(tag).Count();
        }

        public Xml GetNthChildWithTag(string tag, int index)
        {
            return Wrap(Children(tag).ElementAtOrDefault(index));
        }

        public bool RemoveChild(string tag)
        {
            XElement child = Children(tag).FirstOrDefault();
            if (child == null)
            {
                return false;
            }
            child.Remove();
            return true;
        }

        public void RemoveChildWithContent(string content)
        {
            element.Elements().Where(c => Wrap(c).Content == content).Remove();
        }

        public void RemoveAllChildren()
        {
            element.Elements().Remove();
        }

        /// <summary>
        /// Finds, below this node in document order and after the node given (none, or this node,
        /// to start at the top), the first element with the tag whose attribute matches the
        /// "*" pattern.
        /// </summary>
        public Xml SearchForAttribute(Xml after, string tag, string attribute, string valuePattern)
        {
            var below = element.Descendants().ToList();
            int start = after == null ? 0 : below.IndexOf(after.element) + 1;
            return Wrap(below.Skip(start).FirstOrDefault(e =>
                (tag == "*" || TagOf(e) == tag)
                && e.Attribute(attribute) != null
                && Wildcard.IsMatch(e.Attribute(attribute).Value, valuePattern, true)));
        }

        #endregion
    }
}
