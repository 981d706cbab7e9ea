/*
 * Exercises XmlItem and XmlNode on in-memory strings and a temporary file. The tests navigate
 * children by tag and by attribute pattern, edit attributes and children, and rename tags that
 * carry a prefix or sit under a default namespace. They also save and reload a document. Saved
 * output is parsed again and compared as element trees with XNode.DeepEquals, not as raw text.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    public class XmlTests
    {
        /// <summary>
        /// The catalog root has three direct children, two books and a shelf; book c1 sits one
        /// level deeper, inside shelf.
        /// </summary>
        private const string Catalog = "<catalog><book id=\"b1\" lang=\"en\"><title>One</title></book>"
            + "<book id=\"b2\" lang=\"fr\"><title>Deux</title><note>x</note></book><shelf><book id=\"c1\" lang=\"en\"/></shelf></catalog>";

        [Fact]
        public void XmlItemNavigatesFindsAndEditsAString()
        {
            XmlItem item = new XmlItem();
            item.LoadXmlString(Catalog);
            XmlNode root = item.Root;
            Assert.Equal("catalog", root.Tag);
            // GetChildCount counts direct children only: 3 in all and 2 with tag "book", because
            // c1 is not counted.
            Assert.Equal(3, root.GetChildCount());
            Assert.Equal(2, root.GetChildCount("book"));
            Assert.Equal("Deux", root.GetChildNodesWithTag("book")[1].GetChildNodes()[0].Content);
            Assert.Equal("shelf", item.FindChild("shelf").Tag);
            Assert.Null(item.FindChild("missing"));

            // The wildcard "f*" matches lang="fr", so the match is b2, whose Parent is the catalog
            // root.
            XmlNode french = root.GetChildWithPattern("book", "lang", "f*");
            Assert.Equal("b2", french.GetAttributeValue("id"));
            Assert.Equal("catalog", french.Parent.Tag);
            // GetAllChildrenWithPattern also reaches c1 inside shelf, returning b1 then c1 in
            // document order.
            Assert.Equal(new[] { "b1", "c1" }, root.GetAllChildrenWithPattern("book", "lang", "en").Select(n => n.GetAttributeValue("id")));
            Assert.Empty(root.GetAllChildrenWithPattern("book", "lang", "de"));

            french.SetAttribute("lang", "de");
            // The integer is stored as the attribute text "120".
            french.SetAttribute("pages", 120);
            Assert.True(french.HasAttributeValue("pages", "120"));
            french.RemoveAttribute("id");
            Assert.False(french.HasAttribute("id"));
            // This removes the note child, whose content is "x".
            french.RemoveChildWithContent("x");
            Assert.False(french.HasChildWithTag("note"));
            // AddNewChild returns the new child, so "born" nests under author. Removing the first
            // child, title, then leaves author as the only child.
            french.AddNewChild("author", "Hugo").AddNewChild("born").Content = "1802";
            french.RemoveChild(french.GetChildNodes()[0]);
            XmlNode author = french.GetChildNodes().Single();
            Assert.Equal("Hugo", author.Content);
            Assert.Equal("1802", author.GetChildNodes()[0].Content);
        }

        [Fact]
        public void XmlItemFindsAndRenamesTagsUnderNamespaces()
        {
            XmlItem soap = new XmlItem();
            soap.LoadXmlString("<soap:Envelope xmlns:soap=\"urn:s\"><soap:Body><m:Get xmlns:m=\"urn:m\" id=\"1\"/></soap:Body></soap:Envelope>");
            XmlNode body = soap.FindChild("soap:Body");
            Assert.Equal("soap:Envelope", soap.Root.Tag);
            Assert.True(soap.Root.HasChildWithTag(body.Tag));
            XmlNode get = body.GetChildNodes()[0];
            Assert.Equal(get.Tag, body.GetChildWithPattern("m:Get", "id", "1").Tag);
            // Renaming through the Tag setter keeps the m prefix bound to urn:m, so the saved
            // element still carries that namespace.
            get.Tag = "m:Put";
            // The new soap:Fault uses the soap prefix already declared above it, and the expected
            // output shows no extra declaration.
            body.AddNewChild("soap:Fault");
            Assert.True(XNode.DeepEquals(XElement.Parse("<soap:Envelope xmlns:soap=\"urn:s\"><soap:Body><m:Put xmlns:m=\"urn:m\" id=\"1\"/>"
                + "<soap:Fault/></soap:Body></soap:Envelope>"), XDocument.Parse(soap.Save()).Root));

            XmlItem feed = new XmlItem();
            feed.LoadXmlString("<feed xmlns=\"urn:f\"><entry>a</entry><entry>b</entry></feed>");
            // Under a default namespace, children are still found by the plain tag "entry".
            XmlNode entry = feed.Root.GetChildNodesWithTag("entry")[1];
            Assert.Equal("b", entry.Content);
            entry.Tag = "item";
            feed.Root.RemoveChild(feed.Root.GetChildNodes()[0]);
            Assert.Equal("b", feed.FindChild("item").Content);
            // The renamed element stays in the default namespace urn:f, as the expected tree
            // shows.
            Assert.True(XNode.DeepEquals(XElement.Parse("<feed xmlns=\"urn:f\"><item>b</item></feed>"), XDocument.Parse(feed.Save()).Root));
        }

        [Fact]
        public void XmlItemSavesAndLoadsAFile()
        {
            using (TempFolder folder = new TempFolder())
            {
                XmlItem item = new XmlItem("settings");
                item.Root.AddNewChild("color", "blue").SetAttribute("dark", "yes");
                string path = Path.Combine(folder.Path, "settings.xml");
                Assert.True(item.Save(path));
                // Saving into a folder that does not exist returns false instead of creating the
                // folder.
                Assert.False(item.Save(Path.Combine(folder.Path, "missing", "settings.xml")));

                XmlItem loaded = new XmlItem();
                Assert.False(loaded.LoadXmlFile(Path.Combine(folder.Path, "missing.xml")));
                Assert.True(loaded.LoadXmlFile(path));
                // A malformed string returns false, and the document loaded from the file stays in
                // place, as the following asserts show.
                Assert.False(loaded.LoadXmlString("<settings>"));
                Assert.Equal("settings", loaded.Root.Tag);
                Assert.Equal("blue", loaded.Root.GetChildNodesWithTag("color")[0].Content);
                Assert.Contains("<color dark=\"yes\">blue</color>", loaded.Save());
                loaded.Root.RemoveAllChildren();
                Assert.Equal(0, loaded.Root.GetChildCount());
            }
        }
    }
}
