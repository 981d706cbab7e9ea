// Stand-in for DevExpress XPO: the rows of one XML data file, shared by every session on that path in the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace DevExpress.Xpo.DB
{
    /// <summary>
    /// The rows of one file, held in memory for the whole process and loaded on first use. The file is read
    /// again when another process has written it since, and written whole (through a temporary file) on every
    /// commit. File layout:
    /// <code>
    /// &lt;XpoData&gt;
    ///   &lt;Object Class="Full.ClassName" Key="key" [Deleted="true"]&gt;&lt;Member&gt;text&lt;/Member&gt;...&lt;/Object&gt;
    ///   &lt;Link Association="name" Left="key" Right="key" /&gt;
    /// &lt;/XpoData&gt;
    /// </code>
    /// A member without an element is null.
    /// </summary>
    internal class XmlFileData
    {
        private static readonly Dictionary<string, XmlFileData> files = new Dictionary<string, XmlFileData>(StringComparer.Ordinal);
        private readonly List<StoredRow> rows = new List<StoredRow>();
        private readonly Dictionary<string, StoredRow> rowsByKey = new Dictionary<string, StoredRow>();
        private readonly List<StoredLink> links = new List<StoredLink>();
        private DateTime loadedWriteTime = DateTime.MinValue;
        private long lastIntKey;

        private XmlFileData(string path)
        {
            FilePath = path;
        }

        public string FilePath { get; private set; }

        public object SyncRoot
        {
            get { return rows; }
        }

        /// <summary>The shared rows of the file at this full path, loaded when first asked for.</summary>
        public static XmlFileData For(string path)
        {
            XmlFileData data;
            lock (files)
            {
                if (!files.TryGetValue(path, out data))
                {
                    data = new XmlFileData(path);
                    files[path] = data;
                }
            }

            data.Refresh();
            return data;
        }

        /// <summary>The live rows (not deferred-deleted) whose class name passes the filter, in file order.</summary>
        public List<StoredRow> GetRows(Func<string, bool> classFilter)
        {
            lock (SyncRoot)
            {
                Refresh();
                return rows.Where(r => !r.Deleted && classFilter(r.ClassName)).ToList();
            }
        }

        /// <summary>The live rows with this key, of whatever class.</summary>
        public List<StoredRow> GetRowsWithKey(string key)
        {
            lock (SyncRoot)
            {
                Refresh();
                return rows.Where(r => !r.Deleted && r.Key == key).ToList();
            }
        }

        public StoredRow GetRow(string className, string key)
        {
            lock (SyncRoot)
            {
                StoredRow row;
                return rowsByKey.TryGetValue(className + "\n" + key, out row) && !row.Deleted ? row : null;
            }
        }

        public List<StoredLink> GetLinks(string association)
        {
            lock (SyncRoot)
            {
                Refresh();
                return links.Where(l => l.Association == association).ToList();
            }
        }

        /// <summary>A new int key: one past the largest int key in the file or handed out before.</summary>
        public int NextIntKey()
        {
            lock (SyncRoot)
            {
                Refresh();
                long key;
                long max = rows.Select(r => long.TryParse(r.Key, out key) ? key : 0).DefaultIfEmpty(0).Max();
                lastIntKey = Math.Max(lastIntKey, max) + 1;
                return (int)lastIntKey;
            }
        }

        /// <summary>Writes saved rows, removes or marks deleted rows, adds and removes links, then saves the file.</summary>
        public void Commit(IEnumerable<StoredRow> saved, IEnumerable<StoredRow> deleted, IEnumerable<StoredLink> linksAdded, IEnumerable<StoredLink> linksRemoved)
        {
            lock (SyncRoot)
            {
                Refresh();
                foreach (var row in saved)
                {
                    StoredRow old;
                    if (rowsByKey.TryGetValue(row.ClassName + "\n" + row.Key, out old))
                    {
                        rows[rows.IndexOf(old)] = row;
                    }
                    else
                    {
                        rows.Add(row);
                    }

                    rowsByKey[row.ClassName + "\n" + row.Key] = row;
                }

                foreach (var row in deleted)
                {
                    StoredRow old;
                    if (rowsByKey.TryGetValue(row.ClassName + "\n" + row.Key, out old))
                    {
                        if (row.Deleted)
                        {
                            old.Deleted = true;
                        }
                        else
                        {
                            rows.Remove(old);
                            rowsByKey.Remove(row.ClassName + "\n" + row.Key);
                        }
                    }

                    links.RemoveAll(l => l.Left == row.Key || l.Right == row.Key);
                }

                foreach (var link in linksRemoved)
                {
                    links.Remove(link);
                }

                links.AddRange(linksAdded.Where(l => !links.Contains(l)));
                Write();
            }
        }

        /// <summary>Loads the file when it is new to this process or another process has written it since.</summary>
        private void Refresh()
        {
            lock (SyncRoot)
            {
                if (!File.Exists(FilePath) || File.GetLastWriteTimeUtc(FilePath) == loadedWriteTime)
                {
                    return;
                }

                rows.Clear();
                rowsByKey.Clear();
                links.Clear();
                if (new FileInfo(FilePath).Length == 0)
                {
                    loadedWriteTime = File.GetLastWriteTimeUtc(FilePath);
                    return;
                }

                var document = XDocument.Load(FilePath, LoadOptions.PreserveWhitespace);
                foreach (var element in document.Root.Elements("Object"))
                {
                    var row = new StoredRow((string)element.Attribute("Class"), (string)element.Attribute("Key"));
                    row.Deleted = (bool?)element.Attribute("Deleted") ?? false;
                    foreach (var value in element.Elements())
                    {
                        row.Values[XmlConvert.DecodeName(value.Name.LocalName)] = value.Value;
                    }

                    rows.Add(row);
                    rowsByKey[row.ClassName + "\n" + row.Key] = row;
                }

                foreach (var element in document.Root.Elements("Link"))
                {
                    links.Add(new StoredLink((string)element.Attribute("Association"), (string)element.Attribute("Left"), (string)element.Attribute("Right")));
                }

                loadedWriteTime = File.GetLastWriteTimeUtc(FilePath);
            }
        }

        private void Write()
        {
            var root = new XElement("XpoData");
            foreach (var row in rows)
            {
                var element = new XElement("Object", new XAttribute("Class", row.ClassName), new XAttribute("Key", row.Key));
                if (row.Deleted)
                {
                    element.Add(new XAttribute("Deleted", true));
                }

                foreach (var value in row.Values.Where(v => v.Value != null))
                {
                    element.Add(new XElement(XmlConvert.EncodeLocalName(value.Key), value.Value));
                }

                root.Add(element);
            }

            foreach (var link in links)
            {
                root.Add(new XElement("Link", new XAttribute("Association", link.Association), new XAttribute("Left", link.Left), new XAttribute("Right", link.Right)));
            }

            string directory = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            string temporary = FilePath + ".tmp";
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), NewLineHandling = NewLineHandling.Entitize };
            using (var writer = XmlWriter.Create(temporary, settings))
            {
                new XDocument(root).Save(writer);
            }

            if (File.Exists(FilePath))
            {
                File.Replace(temporary, FilePath, null);
            }
            else
            {
                File.Move(temporary, FilePath);
            }

            loadedWriteTime = File.GetLastWriteTimeUtc(FilePath);
        }
    }
}
