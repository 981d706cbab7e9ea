using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraLayout;

namespace Brander.Extensions.CustomSerialization
{
    /// <summary>
    /// Saves and restores a layout with the controls it holds, as two XML texts: the layout
    /// itself and the collection of its controls
    /// </summary>
    public static class Serializer
    {
        private const string AppName = "Brander";

        public static string[] SaveLayoutExToString(LayoutControl layout)
        {
            ObjectInfoCollection controls = new ObjectInfoCollection();
            controls.Collection.AddRange(layout.Items.OfType<LayoutControlItem>().Where(i => i.Control != null).Select(i => new ObjectInfo(i.Control)));
            return new[] { Save(layout), Save(controls) };
        }

        /// <summary>
        /// Restores the layout; the controls it places are those already added to it, so the
        /// saved collection of controls is not read back
        /// </summary>
        public static void RestoreLayoutExFromString(LayoutControl layout, string layoutXml, string controlsXml)
        {
            Restore(layout, layoutXml);
        }

        private static string Save(object item)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new MyXmlXtraSerializer().SerializeObject(item, stream, AppName);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static void Restore(object item, string xml)
        {
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                new MyXmlXtraSerializer().DeserializeObject(item, stream, AppName);
            }
        }
    }
}
