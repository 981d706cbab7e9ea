/*
 * Implements IList<XmlNode> by passing every member through to a private List<XmlNode>, which
 * gives XmlNode's child and search methods a typed result. The collection is writable. IndexOf,
 * Contains and Remove compare by reference, because XmlNode defines no Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace QuabeRa.Proxies
{
    public class XmlNodeCollection : IList<XmlNode>
    {
        private List<XmlNode> nodes;

        public XmlNodeCollection()
        {
            nodes = new List<XmlNode>();
        }

        #region List Methods

        public int IndexOf(XmlNode item)
        {
            return nodes.IndexOf(item);
        }

        public void Insert(int index, XmlNode item)
        {
            nodes.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            nodes.RemoveAt(index);
        }

        public XmlNode this[int index]
        {
            get { return nodes[index]; }
            set { nodes[index] = value; }
        }

        public void Add(XmlNode item)
        {
            nodes.Add(item);
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public bool Contains(XmlNode item)
        {
            return nodes.Contains(item);
        }

        public void CopyTo(XmlNode[] array, int arrayIndex)
        {
            nodes.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(XmlNode item)
        {
            return nodes.Remove(item);
        }

        /// <summary>
        /// Yields from the underlying list lazily, so changing the collection during a foreach
        /// makes the list's enumerator throw.
        /// </summary>
        public IEnumerator<XmlNode> GetEnumerator()
        {
            foreach (XmlNode node in nodes)
            {
                yield return node;
            }
        }

        /// <summary>
        /// The non-generic path returns the list's own enumerator, which yields the same order as
        /// the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        #endregion
    }
}
