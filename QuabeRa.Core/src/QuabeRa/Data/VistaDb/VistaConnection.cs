using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using DevExpress.Xpo;
using QuabeRa.Data.Helper;

namespace QuabeRa.Data.VistaDb
{
    /// <summary>
    /// The data files of the platform (.brirera): their connection strings and maintenance
    /// </summary>
    public class VistaConnection : IConnection, IDatabaseTools
    {
        public string GetConnectionString(string path, string password)
        {
            string connectionString = string.Format("XpoProvider=VistaDB;Data Source={0}", path);
            return string.IsNullOrEmpty(password) ? connectionString : connectionString + ";Password=" + password;
        }

        /// <summary>
        /// Checks the file and writes it anew, keeping the file as it was beside it (.bak): the
        /// objects that can be read are kept, one for each class and key, and links to objects
        /// that are not there are dropped. A file cut off in the middle keeps what stands before
        /// the cut. A damaged file with no object that can be read is reported and left as it is.
        /// </summary>
        public void RepairDatabase(string path, string password)
        {
            var objects = new Dictionary<string, XElement>();
            var links = new List<XElement>();
            if (new FileInfo(path).Length > 0)
            {
                try
                {
                    using (XmlReader reader = XmlReader.Create(path))
                    {
                        reader.MoveToContent();
                        reader.Read();
                        while (!reader.EOF)
                        {
                            if (reader.NodeType != XmlNodeType.Element)
                            {
                                reader.Read();
                                continue;
                            }
                            XElement element = (XElement)XNode.ReadFrom(reader);
                            if (element.Name == "Link")
                            {
                                links.Add(element);
                            }
                            else if (element.Name == "Object" && element.Attribute("Class") != null && element.Attribute("Key") != null)
                            {
                                objects[(string)element.Attribute("Class") + "\n" + (string)element.Attribute("Key")] = element;
                            }
                        }
                    }
                }
                catch (XmlException ex) when (objects.Count == 0)
                {
                    throw new InvalidDataException("The data file " + path + " is damaged and has no object that can be read: " + ex.Message, ex);
                }
                catch (XmlException)
                {
                    // The rest of the file is damaged; what was read before it is kept.
                }
            }

            var keys = new HashSet<string>(objects.Values.Select(o => (string)o.Attribute("Key")));
            links.RemoveAll(l => !keys.Contains((string)l.Attribute("Left")) || !keys.Contains((string)l.Attribute("Right")));
            File.Copy(path, path + ".bak", true);
            new XDocument(new XElement("XpoData", objects.Values, links)).Save(path);

            using (UnitOfWork uow = ConnectionHelper.GetSession(path, false, password))
            {
                uow.CommitChanges();
            }
        }
    }
}
