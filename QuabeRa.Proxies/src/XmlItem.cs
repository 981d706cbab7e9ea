/*
 * Holds a Chilkat Xml document and a cached handle to its root. The document can be loaded from a
 * file or string, built from HTML by ConvertHtml, and saved back out. Root and FindChild return
 * XmlNode wrappers, and EmailMessage uses them to search converted HTML. Each load refreshes the
 * root handle, and Dispose releases it together with the document.
 */
using System;
using Chilkat;

namespace QuabeRa.Proxies
{
    public class XmlItem : IDisposable
    {
        private Chilkat.Xml xml;
        /// <summary>
        /// Cached root element. It is null until a load or the first Root access, and after that
        /// Root reuses it.
        /// </summary>
        private Chilkat.Xml root;

        public XmlItem()
        {
            xml = new Chilkat.Xml();
        }

        /// <summary>
        /// Sets the tag of the new document's element so that a tree can be built from scratch.
        /// </summary>
        public XmlItem(string rootTag)
        {
            xml = new Chilkat.Xml();
            xml.Tag = rootTag;
        }

        #region Load Xml

        public bool LoadXmlFile(string file)
        {
            bool success = xml.LoadXmlFile(file);
            // A failed load returns false and keeps the earlier document. The cached root is
            // refreshed after each load so that it tracks the new document.
            root = xml.GetRoot();
            return success;
        }

        public bool LoadXmlString(string content)
        {
            bool success = xml.LoadXml(content);
            root = xml.GetRoot();
            return success;
        }

        #endregion

        #region HtmlToXml

        /// <summary>
        /// Returns null only when the unlock fails. If the HTML cannot be loaded as XML, an XmlItem
        /// is still returned, because the LoadXmlString result is not checked.
        /// </summary>
        public static XmlItem ConvertHtml(string html)
        {
            HtmlToXml htmlToXml = new HtmlToXml();

            bool success = true;
            if (!htmlToXml.IsUnlocked())
            {
                success = htmlToXml.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
            }

            if (success)
            {
                htmlToXml.Html = html;
                string xml = htmlToXml.ToXml();
                XmlItem item = new XmlItem();
                item.LoadXmlString(xml);
                return item;
            }
            return null;
        }

        #endregion

        #region Save Xml

        public bool Save(string file)
        {
            return xml.SaveXml(file);
        }

        /// <summary>
        /// Returns the document as a string instead of writing it to a file.
        /// </summary>
        public string Save()
        {
            return xml.GetXml();
        }

        #endregion

        #region Xml Elements

        public string RootTag
        {
            set { xml.Tag = value; }
        }

        /// <summary>
        /// Each access creates a new XmlNode over the same cached root, so nodes from separate
        /// calls edit the same element.
        /// </summary>
        public XmlNode Root
        {
            get
            {
                if (root == null)
                {
                    root = xml.GetRoot();
                }

                return new XmlNode(root);
            }
        }

        public string Encoding
        {
            set { xml.Encoding = value; }
        }

        public XmlNode FindChild(string child)
        {
            Chilkat.Xml node = xml.FindChild(child);
            if (node != null)
            {
                return new XmlNode(node);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Disposes the document, and also the cached root if one was fetched. XmlNode wrappers
        /// handed out earlier still hold references to these objects.
        /// </summary>
        public void Dispose()
        {
            xml.Dispose();
            if (root != null)
            {
                root.Dispose();
            }
        }
    }
}
