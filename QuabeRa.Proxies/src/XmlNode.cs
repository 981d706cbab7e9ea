/*
 * Wraps one Chilkat Xml element and exposes its tag, content, attributes and children. Navigation
 * and search methods return new XmlNode wrappers over elements of the same tree, so an edit
 * through any wrapper changes the shared document. Groups of children come back as an
 * XmlNodeCollection, filled by walking Chilkat's indexed child calls or repeated attribute
 * searches.
 */
using Chilkat;

namespace QuabeRa.Proxies
{
    public class XmlNode
    {
        private Xml xml;

        /// <summary>
        /// Starts a standalone element that belongs to no XmlItem.
        /// </summary>
        public XmlNode()
        {
            xml = new Xml();
        }

        /// <summary>
        /// Keeps the given element by reference, so a null node makes every later member throw.
        /// </summary>
        public XmlNode(Xml node)
        {
            xml = node;
        }

        #region Add Node

        public XmlNode AddNewChild(string tag, string content)
        {
            return new XmlNode(xml.NewChild(tag, content));
        }

        /// <summary>
        /// Same as the two-argument form, with empty content.
        /// </summary>
        public XmlNode AddNewChild(string tag)
        {
            return AddNewChild(tag, "");
        }

        #endregion
        
        #region Properties

        public string Tag
        {
            get { return xml.Tag; }
            set { xml.Tag = value; }
        }

        public string Content
        {
            get { return xml.Content; }
            set { xml.Content = value; }
        }

        #endregion

        #region Attributes

        public bool HasAttribute(string attName)
        {
            return xml.HasAttribute(attName);
        }

        public bool HasAttributeValue(string attName, string value)
        {
            return xml.HasAttrWithValue(attName, value);
        }

        public string GetAttributeValue(string attName)
        {
            return xml.GetAttrValue(attName);
        }

        public void SetAttribute(string attName, string value)
        {
            xml.AddOrUpdateAttribute(attName, value);
        }

        public void SetAttribute(string attName, int value)
        {
            xml.AddOrUpdateAttributeI(attName, value);
        }

        public void RemoveAllAttributes()
        {
            xml.RemoveAllAttributes();
        }

        public void RemoveAttribute(string attName)
        {
            xml.RemoveAttribute(attName);
        }

        #endregion

        #region Children

        public void RemoveAllChildren()
        {
            xml.RemoveAllChildren();
        }

        public void RemoveChildWithContent(string content)
        {
            xml.RemoveChildWithContent(content);
        }

        /// <summary>
        /// Removal is by tag, not by identity, so the child removed is one whose tag equals
        /// node.Tag. It may be a different element from node.
        /// </summary>
        public void RemoveChild(XmlNode node)
        {
            xml.RemoveChild(node.Tag);
        }

        public int GetNodesWithTagCount(string name)
        {
            return xml.NumChildrenHavingTag(name);
        }

        /// <summary>
        /// Searches from this element for an element with the given tag whose attribute value
        /// matches pattern, and wraps the first hit. Returns null when nothing matches.
        /// </summary>
        public XmlNode GetChildWithPattern(string tag, string attribute, string pattern)
        {
            Xml child = xml.SearchForAttribute(xml, tag, attribute, pattern);
            if (child != null)
            {
                return new XmlNode(child);
            }
            return null;
        }

        /// <summary>
        /// Each later search starts after the previous match, so the loop collects every match in
        /// order until the search returns null. For example, three matching anchors give three
        /// nodes.
        /// </summary>
        public XmlNodeCollection GetAllChildrenWithPattern(string tag, string attribute, string pattern)
        {
            XmlNodeCollection nodes = new XmlNodeCollection();
            Xml child = xml.SearchForAttribute(xml, tag, attribute, pattern);
            while (child != null)
            {
                nodes.Add(new XmlNode(child));
                child = xml.SearchForAttribute(child, tag, attribute, pattern);
            }
            return nodes;
        }

        public XmlNodeCollection GetChildNodesWithTag(string tag)
        {
            XmlNodeCollection nodes = new XmlNodeCollection();
            int numMatching = xml.NumChildrenHavingTag(tag);
            Xml child = null;
            // Visits indexes 0 to numMatching - 1, so zero matches run no iterations. Null results
            // are skipped.
            for (int i = 0; i <= numMatching - 1; i++)
            {
                child = xml.GetNthChildWithTag(tag, i);
                if (child != null)
                {
                    nodes.Add(new XmlNode(child));
                }
            }
            return nodes;
        }

        public XmlNodeCollection GetChildNodes()
        {
            XmlNodeCollection nodes = new XmlNodeCollection();
            int numChildren = xml.NumChildren;
            Xml child = null;
            // Same walk as above over all children, for indexes 0 to NumChildren - 1.
            for (int i = 0; i <= numChildren - 1; i++)
            {
                child = xml.GetChild(i);
                if (child != null)
                {
                    nodes.Add(new XmlNode(child));
                }
            }
            return nodes;
        }

        public int GetChildCount()
        {
            return xml.NumChildren;
        }

        public int GetChildCount(string tag)
        {
            return xml.NumChildrenHavingTag(tag);
        }

        public bool HasChildWithTag(string tag)
        {
            return xml.HasChildWithTag(tag);
        }

        /// <summary>
        /// Builds a new wrapper around whatever GetParent returns each time it is read, so repeated
        /// reads give distinct XmlNode objects.
        /// </summary>
        public XmlNode Parent
        {
            get { return new XmlNode(xml.GetParent()); }
        }

        #endregion

        /// <summary>
        /// Disposes the Chilkat element, which other wrappers of the same element and the owning
        /// XmlItem may still reference.
        /// </summary>
        public void Dispose()
        {
            xml.Dispose();
        }
    }
}
