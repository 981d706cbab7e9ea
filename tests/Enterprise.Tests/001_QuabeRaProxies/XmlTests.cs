using System.IO;
using System.Linq;
using QuabeRa.Proxies;
using Xunit;

namespace Enterprise.Tests.Proxies
{
    public class XmlTests
    {
        private const string Catalog = "<catalog><book id=\"b1\" lang=\"en\"><title>One</title></book>"
            + "<book id=\"b2\" lang=\"fr\"><title>Deux</title><note>x</note></book><shelf><book id=\"c1\" lang=\"en\"/></shelf></catalog>";

        [Fact]
        public void XmlItemNavigatesFindsAndEditsAString()
        {
            XmlItem item = new XmlItem();
            item.LoadXmlString(Catalog);
            XmlNode root = item.Root;
            Assert.Equal("catalog", root.Tag);
            Assert.Equal(3, root.GetChildCount());
            Assert.Equal(2, root.GetChildCount("book"));
            Assert.Equal("Deux", root.GetChildNodesWithTag("book")[1].GetChildNodes()[0].Content);
            Assert.Equal("shelf", item.FindChild("shelf").Tag);
            Assert.Null(item.FindChild("missing"));

            XmlNode french = root.GetChildWithPattern("book", "lang", "f*");
            Assert.Equal("b2", french.GetAttributeValue("id"));
            Assert.Equal("catalog", french.Parent.Tag);
            Assert.Equal(new[] { "b1", "c1" }, root.GetAllChildrenWithPattern("book", "lang", "en").Select(n => n.GetAttributeValue("id")));
            Assert.Empty(root.GetAllChildrenWithPattern("book", "lang", "de"));

            french.SetAttribute("lang", "de");
            french.SetAttribute("pages", 120);
            Assert.True(french.HasAttributeValue("pages", "120"));
            french.RemoveAttribute("id");
            Assert.False(french.HasAttribute("id"));
            french.RemoveChildWithContent("x");
            Assert.False(french.HasChildWithTag("note"));
            french.AddNewChild("author", "Hugo").AddNewChild("born").Content = "1802";
            french.RemoveChild(french.GetChildNodes()[0]);
            XmlNode author = french.GetChildNodes().Single();
            Assert.Equal("Hugo", author.Content);
            Assert.Equal("1802", author.GetChildNodes()[0].Content);
        }

        [Fact]
        public void XmlItemSavesAndLoadsAFile()
        {
            using (TempFolder folder = new TempFolder())
            {
                XmlItem item = new XmlItem("settings");
                item.Root.AddNewChild("color", "blue").SetAttribute("dark", "yes");
                string path = Path.Combine(folder.Path, "settings.xml");
                item.Save(path);

                XmlItem loaded = new XmlItem();
                loaded.LoadXmlFile(path);
                Assert.Equal("settings", loaded.Root.Tag);
                Assert.Equal("blue", loaded.Root.GetChildNodesWithTag("color")[0].Content);
                Assert.Contains("<color dark=\"yes\">blue</color>", loaded.Save());
                loaded.Root.RemoveAllChildren();
                Assert.Equal(0, loaded.Root.GetChildCount());
            }
        }
    }
}
