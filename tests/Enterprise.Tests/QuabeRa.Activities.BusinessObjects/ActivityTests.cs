/*
 * Runs the business object activities end to end. Each test stores some records, builds a XAML
 * workflow out of activity elements, runs it in an AutomationHost, then reads the stored records
 * or the API's output back. Shelf and Book are persisted test classes that give a one-to-many
 * association, a file property and an image property. Client and Contact come from a software
 * definition with a client form and an API-kept contact form, and are found by name among the
 * loaded assemblies. The static constructor generates those classes once, while each test instance
 * opens a new data file in its own temp folder and rebuilds the software there.
 */
using System;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using AutomationServer.Module;
using Brirera.Desktop.Builder;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Core.Providers;
using QuabeRa.Core.Singletons;
using QuabeRa.Data;
using QuabeRa.Data.VistaDb;
using QuabeRa.Import.BusinessObjects;
using QuabeRa.Utils;
using Xunit;

namespace Enterprise.Tests.Activities
{
    /// <summary>A shelf of books, for the collection activities.</summary>
    public class Shelf : TigerObjectBase
    {
        public Shelf(Session session) : base(session)
        {
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { SetPropertyValue(nameof(Name), ref name, value); }
        }

        /// <summary>
        /// The association name pairs this collection with Book.Shelf, so XPO keeps both sides in
        /// step: adding a book here sets its Shelf.
        /// </summary>
        [Association("Shelf-Books")]
        public XPCollection<Book> Books
        {
            get { return GetCollection<Book>(nameof(Books)); }
        }
    }

    /// <summary>A book with a file and a cover, for the collection, file and picture activities.</summary>
    public class Book : TigerObjectBase
    {
        public Book(Session session) : base(session)
        {
        }

        private string title;
        public string Title
        {
            get { return title; }
            set { SetPropertyValue(nameof(Title), ref title, value); }
        }

        private Shelf shelf;
        [Association("Shelf-Books")]
        public Shelf Shelf
        {
            get { return shelf; }
            set { SetPropertyValue(nameof(Shelf), ref shelf, value); }
        }

        private FileData file;
        public FileData File
        {
            get { return file; }
            set { SetPropertyValue(nameof(File), ref file, value); }
        }

        private Image cover;
        /// <summary>
        /// Stored through ImageValueConverter, so the picture activities can save the image with
        /// the record and load it back.
        /// </summary>
        [ValueConverter(typeof(ImageValueConverter))]
        public Image Cover
        {
            get { return cover; }
            set { SetPropertyValue(nameof(Cover), ref cover, value); }
        }
    }

    /// <summary>
    /// The business object activities in workflows run as the server's hosts run them, on a
    /// software with a client form and a contact form kept by a web API, and on shelves and books.
    /// </summary>
    [Collection("Server")]
    public class ActivityTests : IDisposable
    {
        /// <summary>
        /// Static so the software built by the static constructor and each test's own software give
        /// the contact form the same key.
        /// </summary>
        private static readonly Guid ContactForm = Guid.NewGuid();
        private static readonly Assembly classes;
        /// <summary>
        /// One API server for the whole class, on a port the OS reported free; its Url is written
        /// into the contact form's API object.
        /// </summary>
        private static readonly DatabaseApiServer.ApiServer api = new DatabaseApiServer.ApiServer(FreePort());
        /// <summary>
        /// A new temp folder for each test instance, holding that test's data file and input files;
        /// it is disposed with the test.
        /// </summary>
        private readonly TempFolder folder = new TempFolder();

        /// <summary>
        /// Runs once before the class is first used: the connection type is registered before any
        /// session is opened, then the software is built in a throwaway data file under the temp
        /// path and the classes are generated from it a single time.
        /// </summary>
        static ActivityTests()
        {
            TypeRepository.Register<IConnection>(typeof(VistaConnection));
            classes = ClassAssemblyBuilder.GenerateAssembly(Software(QuabeRa.Data.Helper.ConnectionHelper.GetSession(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".brirera"), true, "")));
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh data file in its
        /// own folder; the software is rebuilt there while the generated classes are reused.
        /// Registrations come first because the default connection and session below rely on them.
        /// </summary>
        public ActivityTests()
        {
            TypeRepository.Register<IConnection>(typeof(VistaConnection));
            TypeRepository.Register<ISoftware>(typeof(SoftwareSingleton));
            TypeRepository.Register<IDatabaseApiSession>(typeof(DatabaseApiSession));
            DefaultConnectionManager.Instance.SetDefaultConnection(Path.Combine(folder.Path, "data.brirera"), true);
            TypeRepository.GetItem<ISoftware>().Software = Software(DefaultConnectionManager.Instance.GetSession());
            TypeRepository.GetItem<ISoftware>().ClassAssembly = classes;
        }

        /// <summary>The software, in a data file: a client form and a contact form kept by the API.</summary>
        private static SoftwareObject Software(UnitOfWork uow)
        {
            SoftwareObject software = new SoftwareObject(uow) { SoftwareTitle = "Activities" };
            FormObject client = new FormObject(uow) { Name = "Client" };
            foreach (string property in new[] { "Name", "City", "Status", "Note", "Since" })
            {
                client.Properties.Add(new FormPropertyObject(uow) { PropertyName = property, PropertyCaption = property });
            }
            // Index 2 is Status (Name, City, Status, Note, Since); its one item maps the caption
            // "Active" to the value "A", which the combo property test reads back.
            client.Properties[2].PropertyItems.Add(new FormPropertyItemObject(uow) { Caption = "Active", ItemValue = "A" });
            // Contact is kept by the API server rather than the data file; the API activities
            // reach it through the "crm" database added next.
            DatabaseFormObject contact = new DatabaseFormObject(uow) { Oid = ContactForm, Name = "Contact", Api = new DatabaseApiObject(uow) { Url = api.Url } };
            contact.Api.Databases.Add(new ApiDatabaseObject(uow) { DatabaseName = "crm" });
            contact.Properties.Add(new FormPropertyObject(uow) { PropertyName = "Name", PropertyCaption = "Name" });
            contact.Properties.Add(new FormPropertyObject(uow) { PropertyName = "Email", PropertyCaption = "Email" });
            software.Forms.Add(client);
            software.Forms.Add(contact);
            uow.CommitChanges();
            return software;
        }

        private static int FreePort()
        {
            // Port 0 lets the OS choose a free port; it is read from the bound endpoint, and the
            // listener is stopped so the API server can take it.
            var listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            folder.Dispose();
        }

        private static Type Loaded(string name)
        {
            // Searches the loaded assemblies named QuabeRa.Builder.Client.UI for the type; First
            // throws when none of them holds it.
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == "QuabeRa.Builder.Client.UI").Select(a => a.GetType("QuabeRa.Builder.Client.UI." + name)).First(t => t != null);
        }

        /// <summary>Adds a record of the type (a generated class by name, or a test class) and returns its key.</summary>
        private static string Add(Type type, params string[] properties)
        {
            // Uses its own unit of work on the default data layer and commits, so the record is
            // stored before a workflow runs.
            using (UnitOfWork uow = new UnitOfWork(DefaultConnectionManager.Instance.GetSession().DataLayer))
            {
                object record = Activator.CreateInstance(type, uow);
                // Properties come as name/value pairs: Add(client, "Name", "Bob", "City", "Rome")
                // sets Name to Bob, then City to Rome. Values are set as strings, so each named
                // property must take a string.
                for (int i = 0; i < properties.Length; i += 2)
                {
                    type.GetProperty(properties[i]).SetValue(record, properties[i + 1]);
                }
                uow.CommitChanges();
                // The returned key is what tests pass in as targetObjectId.
                return ((TigerObjectBase)record).Id;
            }
        }

        /// <summary>The stored records of a type, each as its property values by name.</summary>
        private static List<Dictionary<string, object>> Records(Type type)
        {
            using (UnitOfWork uow = new UnitOfWork(DefaultConnectionManager.Instance.GetSession().DataLayer))
            {
                // Reads every stored object of the type in a fresh unit of work and maps each
                // property name, inherited ones included, to its value, so asserts see only
                // committed data.
                return uow.GetObjects(uow.GetClassInfo(type), null).Cast<object>().Select(r => type.GetProperties().ToDictionary(p => p.Name, p => p.GetValue(r))).ToList();
            }
        }

        private static string Stored(Type type, string name, string value, string property)
        {
            // Single throws unless exactly one record has that value; Stored(client, "Name",
            // "Found", "City") gives the City of the one record named Found.
            return (string)Records(type).Single(r => (string)r[name] == value)[property];
        }

        /// <summary>Runs the activities as one workflow in a host, as the server does, and waits for its end.</summary>
        private static void Run(string variables, string activities, Dictionary<string, object> inputs = null)
        {
            // One Sequence holds the variables and activities, with a targetObjectId input
            // argument. The prefixes map q to the activities under test, c and cb to common types,
            // ui to the generated classes, t to Shelf and Book, and d, sg and cm to the framework
            // types the variables use.
            string xaml = @"<Activity x:Class=""Test"" xmlns=""http://schemas.microsoft.com/netfx/2009/xaml/activities"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
 xmlns:q=""clr-namespace:QuabeRa.Activities.BusinessObjects;assembly=QuabeRa.Activities.BusinessObjects"" xmlns:c=""clr-namespace:QuabeRa.Activities.Common;assembly=QuabeRa.Core""
 xmlns:cb=""clr-namespace:QuabeRa.Activities.Common.BusinessObjects;assembly=QuabeRa.Core"" xmlns:ui=""clr-namespace:QuabeRa.Builder.Client.UI;assembly=QuabeRa.Builder.Client.UI""
 xmlns:t=""clr-namespace:Enterprise.Tests.Activities;assembly=Enterprise.Tests"" xmlns:d=""clr-namespace:System.Drawing;assembly=System.Drawing""
 xmlns:sg=""clr-namespace:System.Collections.Generic;assembly=mscorlib"" xmlns:cm=""clr-namespace:System.ComponentModel;assembly=System"">
 <x:Members><x:Property Name=""targetObjectId"" Type=""InArgument(x:Object)"" /></x:Members>
 <Sequence><Sequence.Variables>" + variables + "</Sequence.Variables>" + activities + "</Sequence></Activity>";
            AutomationHost host = new AutomationHost("test", ActivityXamlServices.Load(new StringReader(xaml)), new Uri("http://localhost:46232/test"));
            host.Open();
            // inputs fill the targetObjectId argument; tests that pass none leave it unset.
            WorkflowApplication instance = host.Host.CreateInstance(inputs);
            WorkflowApplicationCompletedEventArgs end = null;
            ManualResetEvent ended = new ManualResetEvent(false);
            // Completed hands back the end state and releases the wait; a timeout after 20 seconds
            // fails the first assert before end is read.
            instance.Completed = e => { end = e; ended.Set(); };
            instance.Run();
            Assert.True(ended.WaitOne(20000));
            // Any end other than Closed fails, with the termination exception as the message.
            Assert.True(end.CompletionState == ActivityInstanceState.Closed, end.TerminationException?.ToString());
        }

        private static string Var(string type, string name)
        {
            // Var("x:String", "id") gives <Variable x:TypeArguments="x:String" Name="id" />.
            return "<Variable x:TypeArguments=\"" + type + "\" Name=\"" + name + "\" />";
        }

        private static string Set(string type, string record, string property, string value, string valueType = "x:String")
        {
            // The record is wrapped in brackets so XAML reads it as an expression naming the
            // variable. Value stays literal text such as "found" unless the caller passes
            // brackets, as in "[id]". valueType sets the second type argument, e.g. x:Boolean for
            // a Boolean variable.
            return "<q:SetPropertyActivity x:TypeArguments=\"" + type + ", " + valueType + "\" Record=\"[" + record + "]\" Property=\"" + property + "\" Value=\"" + value + "\" />";
        }

        [Fact]
        public void Query_FindsGetsAndListsRecords()
        {
            Type client = Loaded("Client");
            // Two clients in L'Aquila and one in Rome.
            Add(client, "Name", "Ada", "City", "L'Aquila");
            string bob = Add(client, "Name", "Bob", "City", "L'Aquila");
            Add(client, "Name", "Cy", "City", "Rome");
            // City = {City} finds the Rome client and marks it found, and the quoted '{Town}' must
            // match a name containing an apostrophe, so both L'Aquila clients get the note. Every
            // client gets Since, byKey is Bob's record renamed to its own key, and the first
            // record gets Status "first".
            Run(Var("c:ParameterList", "p") + Var("ui:Client", "one") + Var("ui:Client", "first") + Var("ui:Client", "byKey") + Var("x:String", "id")
                + Var("cb:RecordCollection(ui:Client)", "town") + Var("cb:RecordCollection(ui:Client)", "all"),
                "<q:NewParameterListActivity Result=\"[p]\" /><q:AddTextParameterActivity Parameters=\"[p]\" Name=\"City\" Value=\"Rome\" />"
                + "<q:AddTextParameterActivity Parameters=\"[p]\" Name=\"Town\" Value=\"L'Aquila\" />"
                + "<q:FindRecordActivity x:TypeArguments=\"ui:Client\" Criteria=\"City = {City}\" Parameters=\"[p]\" Result=\"[one]\" />" + Set("ui:Client", "one", "Status", "found")
                + "<q:GetRecordCollectionActivity x:TypeArguments=\"ui:Client\" Criteria=\"City = '{Town}'\" Parameters=\"[p]\" Result=\"[town]\" />"
                + "<q:LoopRecordsActivity x:TypeArguments=\"ui:Client\" Values=\"[town]\"><q:LoopRecordsActivity.Body><ActivityAction x:TypeArguments=\"ui:Client\"><ActivityAction.Argument><DelegateInArgument x:TypeArguments=\"ui:Client\" Name=\"item\" /></ActivityAction.Argument>"
                + Set("ui:Client", "item", "Note", "in town") + "</ActivityAction></q:LoopRecordsActivity.Body></q:LoopRecordsActivity>"
                + "<q:GetAllRecordsCollectionActivity x:TypeArguments=\"ui:Client\" Result=\"[all]\" />"
                + "<q:LoopRecordsActivity x:TypeArguments=\"ui:Client\" Values=\"[all]\"><q:LoopRecordsActivity.Body><ActivityAction x:TypeArguments=\"ui:Client\"><ActivityAction.Argument><DelegateInArgument x:TypeArguments=\"ui:Client\" Name=\"item\" /></ActivityAction.Argument>"
                + Set("ui:Client", "item", "Since", "2024") + "</ActivityAction></q:LoopRecordsActivity.Body></q:LoopRecordsActivity>"
                + "<q:GetRecordActivity x:TypeArguments=\"ui:Client\" Key=\"[targetObjectId]\" Result=\"[byKey]\" /><q:GetRecordIdActivity x:TypeArguments=\"ui:Client\" Record=\"[byKey]\" Result=\"[id]\" />"
                + Set("ui:Client", "byKey", "Name", "[id]") + "<q:GetFirstRecordActivity x:TypeArguments=\"ui:Client\" Result=\"[first]\" />" + Set("ui:Client", "first", "Status", "first"),
                new Dictionary<string, object> { { "targetObjectId", bob } });
            List<Dictionary<string, object>> clients = Records(client);
            // In stored order Ada, Bob, Cy: Ada is the first record, Bob was neither first nor in
            // Rome, and Cy was found by City.
            Assert.Equal(new[] { "first", null, "found" }, clients.Select(c => c["Status"]));
            Assert.Equal(new[] { "in town", "in town", null }, clients.Select(c => c["Note"]));
            Assert.All(clients, c => Assert.Equal("2024", c["Since"]));
            // Bob's Name now holds the key GetRecordIdActivity returned for the record fetched by
            // targetObjectId.
            Assert.Equal(bob, clients[1]["Name"]);
        }

        [Fact]
        public void Parameters_FillTheCriteriaPlaceholders()
        {
            Type client = Loaded("Client");
            // The two clients differ only in City, so the find below must match on the Number
            // parameter 7 to pick the first.
            Add(client, "Name", "Dee", "City", "7", "Status", "True", "Note", "2.5", "Since", new DateTime(2024, 3, 5).ToString());
            Add(client, "Name", "Dee", "City", "8", "Status", "True", "Note", "2.5", "Since", new DateTime(2024, 3, 5).ToString());
            Run(Var("c:ParameterList", "p") + Var("ui:Client", "one"),
                "<q:NewParameterListActivity Result=\"[p]\" /><q:AddTextParameterActivity Parameters=\"[p]\" Name=\"Text\" Value=\"Dee\" />"
                + "<q:AddNumberParameterActivity Parameters=\"[p]\" Name=\"Number\" Value=\"7\" /><q:AddBoolParameterActivity Parameters=\"[p]\" Name=\"Flag\" Value=\"True\" />"
                + "<q:AddDecimalParameterActivity Parameters=\"[p]\" Name=\"Amount\" Value=\"2.5\" /><q:AddDateParameterActivity Parameters=\"[p]\" Name=\"Day\" Value=\"2024-03-05\" />"
                + "<q:FindRecordActivity x:TypeArguments=\"ui:Client\" Criteria=\"Name = '{Text}' And City = '{Number}' And Status = '{Flag}' And Note = '{Amount}' And Since = '{Day}'\" Parameters=\"[p]\" Result=\"[one]\" />"
                + Set("ui:Client", "one", "Name", "Found"));
            // Only the client with City "7" was renamed Found.
            Assert.Equal("7", Stored(client, "Name", "Found", "City"));
        }

        [Fact]
        public void Records_AreCreatedSavedCommittedUndoneAndDeleted()
        {
            Type client = Loaded("Client");
            Add(client, "Name", "Bob");
            // Eve is saved and committed, Zed is set and then dropped by UndoAllChangesActivity,
            // and Bob is found and deleted with no commit after it.
            Run(Var("ui:Client", "eve") + Var("ui:Client", "zed") + Var("ui:Client", "bob"),
                "<q:NewRecordActivity x:TypeArguments=\"ui:Client\" Result=\"[eve]\" />" + Set("ui:Client", "eve", "Name", "Eve")
                + "<q:SaveRecordActivity x:TypeArguments=\"ui:Client\" Record=\"[eve]\" /><q:CommitAllChangesActivity />"
                + "<q:NewRecordActivity x:TypeArguments=\"ui:Client\" Result=\"[zed]\" />" + Set("ui:Client", "zed", "Name", "Zed") + "<q:UndoAllChangesActivity />"
                + "<q:FindRecordActivity x:TypeArguments=\"ui:Client\" Criteria=\"Name = 'Bob'\" Result=\"[bob]\" /><q:DeleteRecordActivity x:TypeArguments=\"ui:Client\" Record=\"[bob]\" />");
            // Only Eve remains: the undo discarded Zed, and Bob's delete reached storage.
            Assert.Equal(new[] { "Eve" }, Records(client).Select(c => c["Name"]));
        }

        [Fact]
        public void Collections_AddRemoveSaveDeleteAndLoop()
        {
            Add(typeof(Shelf), "Name", "A");
            foreach (string title in new[] { "One", "Two", "Three", "Four" })
            {
                Add(typeof(Book), "Title", title);
            }
            // Loop body template: {0} names the collection variable and {1} the title each book in
            // it gets.
            string loop = "<q:LoopRecordsActivity x:TypeArguments=\"t:Book\" Values=\"[{0}]\"><q:LoopRecordsActivity.Body><ActivityAction x:TypeArguments=\"t:Book\"><ActivityAction.Argument><DelegateInArgument x:TypeArguments=\"t:Book\" Name=\"item\" /></ActivityAction.Argument>"
                + Set("t:Book", "item", "Title", "{1}") + "</ActivityAction></q:LoopRecordsActivity.Body></q:LoopRecordsActivity>";
            string find = "<q:FindRecordActivity x:TypeArguments=\"t:{0}\" Criteria=\"{1}\" Result=\"[{2}]\" />";
            // Trace: One and Two join the shelf and Two is removed again, so kids holds One, which
            // is titled Shelved. The loose collection gets Two and Three, loses Three, and its one
            // book, Two, is titled Loose and saved. Four is put in a new collection that is
            // deleted.
            Run(Var("t:Shelf", "shelf") + Var("t:Book", "one") + Var("t:Book", "two") + Var("t:Book", "three") + Var("t:Book", "four")
                + Var("cb:RecordCollection(t:Book)", "kids") + Var("cb:RecordCollection(t:Book)", "loose") + Var("cb:RecordCollection(t:Book)", "gone"),
                string.Format(find, "Shelf", "Name = 'A'", "shelf") + string.Format(find, "Book", "Title = 'One'", "one") + string.Format(find, "Book", "Title = 'Two'", "two")
                + string.Format(find, "Book", "Title = 'Three'", "three") + string.Format(find, "Book", "Title = 'Four'", "four")
                + "<q:AddChildToCollectionActivity x:TypeArguments=\"t:Shelf, t:Book\" Parent=\"[shelf]\" Collection=\"Books\" Child=\"[one]\" />"
                + "<q:AddChildToCollectionActivity x:TypeArguments=\"t:Shelf, t:Book\" Parent=\"[shelf]\" Collection=\"Books\" Child=\"[two]\" />"
                + "<q:RemoveChildFromCollectionActivity x:TypeArguments=\"t:Shelf, t:Book\" Parent=\"[shelf]\" Collection=\"Books\" Child=\"[two]\" />"
                + "<q:GetChildCollectionActivity x:TypeArguments=\"t:Shelf, t:Book\" Parent=\"[shelf]\" Collection=\"Books\" Result=\"[kids]\" />" + string.Format(loop, "kids", "Shelved")
                + "<q:NewCollectionActivity x:TypeArguments=\"t:Book\" Result=\"[loose]\" /><q:AddRecordCollectionActivity x:TypeArguments=\"t:Book\" Record=\"[two]\" Records=\"[loose]\" />"
                + "<q:AddRecordCollectionActivity x:TypeArguments=\"t:Book\" Record=\"[three]\" Records=\"[loose]\" /><q:RemoveRecordCollectionActivity x:TypeArguments=\"t:Book\" Record=\"[three]\" Records=\"[loose]\" />"
                + string.Format(loop, "loose", "Loose") + "<q:SaveRecordCollectionActivity x:TypeArguments=\"t:Book\" Records=\"[loose]\" />"
                + "<q:NewCollectionActivity x:TypeArguments=\"t:Book\" Result=\"[gone]\" /><q:AddRecordCollectionActivity x:TypeArguments=\"t:Book\" Record=\"[four]\" Records=\"[gone]\" />"
                + "<q:DeleteRecordCollectionActivity x:TypeArguments=\"t:Book\" Records=\"[gone]\" />");
            // Four was deleted, so three books remain in stored order: One via the shelf, Two via
            // the loose collection, and Three untouched.
            Assert.Equal(new[] { "Shelved", "Loose", "Three" }, Records(typeof(Book)).Select(b => b["Title"]));
            Assert.Equal("A", ((Shelf)Records(typeof(Book))[0]["Shelf"]).Name);
            // Two was added to the shelf and removed again, so it has no shelf.
            Assert.Null(Records(typeof(Book))[1]["Shelf"]);
        }

        [Fact]
        public void Properties_AreReadAndWrittenByName()
        {
            Type client = Loaded("Client");
            string key = Add(client, "Name", "Flo", "City", "Kyiv", "Status", "Active");
            Run(Var("ui:Client", "flo") + Var("x:String", "city") + Var("x:String", "code") + Var("x:String", "name"),
                "<q:GetRecordActivity x:TypeArguments=\"ui:Client\" Key=\"[targetObjectId]\" Result=\"[flo]\" />"
                + "<q:GetPropertyActivity x:TypeArguments=\"ui:Client, x:String\" Record=\"[flo]\" Property=\"City\" Result=\"[city]\" />" + Set("ui:Client", "flo", "Note", "[city]")
                + "<q:GetComboPropertyActivity x:TypeArguments=\"ui:Client, x:String\" Record=\"[flo]\" Property=\"Status\" Result=\"[code]\" />" + Set("ui:Client", "flo", "Since", "[code]")
                + "<q:GetApiPropertyActivity x:TypeArguments=\"ui:Client, x:String\" Record=\"[flo]\" Property=\"Name\" Result=\"[name]\" />"
                + "<q:SetApiPropertyActivity x:TypeArguments=\"ui:Client, x:String\" Record=\"[flo]\" Property=\"City\" Value=\"[name]\" />",
                new Dictionary<string, object> { { "targetObjectId", key } });
            Dictionary<string, object> flo = Records(client).Single();
            Assert.Equal(new object[] { "Kyiv", "A", "Flo" }, new[] { flo["Note"], flo["Since"], flo["City"] });
        }

        [Fact]
        public void FilesAndPictures_AreSetCheckedAndSaved()
        {
            Add(typeof(Book), "Title", "One");
            Add(typeof(Book), "Title", "Two");
            string text = folder.File("in/notes.txt", "chapter one");
            string picture = Path.Combine(folder.Path, "in/cover.png");
            // A 4 by 3 PNG with one red pixel at (1, 1); PNG keeps colours exactly, so that pixel
            // can be compared after the round trip.
            using (Bitmap bitmap = new Bitmap(4, 3))
            {
                bitmap.SetPixel(1, 1, Color.Red);
                bitmap.Save(picture, ImageFormat.Png);
            }
            string copy = Path.Combine(folder.Path, "notes.txt"), saved = Path.Combine(folder.Path, "cover.png");
            // One gets the text file, which is checked and copied out. Two is checked for a cover
            // while it has none. One gets the picture from the file, and its image is copied to
            // Two and saved as PNG.
            Run(Var("t:Book", "one") + Var("t:Book", "two") + Var("x:Boolean", "hasFile") + Var("x:Boolean", "hasCover") + Var("d:Image", "cover"),
                "<q:FindRecordActivity x:TypeArguments=\"t:Book\" Criteria=\"Title = 'One'\" Result=\"[one]\" /><q:FindRecordActivity x:TypeArguments=\"t:Book\" Criteria=\"Title = 'Two'\" Result=\"[two]\" />"
                + "<q:SetFilePropertyActivity x:TypeArguments=\"t:Book\" Record=\"[one]\" Property=\"File\" Path=\"" + text + "\" />"
                + "<q:CheckForFileActivity x:TypeArguments=\"t:Book\" Record=\"[one]\" Property=\"File\" Result=\"[hasFile]\" />" + Set("t:Book", "one", "Title", "[hasFile]", "x:Boolean")
                + "<q:SaveFilePropertyActivity x:TypeArguments=\"t:Book\" Record=\"[one]\" Property=\"File\" Path=\"" + copy + "\" />"
                + "<q:CheckForImageActivity x:TypeArguments=\"t:Book\" Record=\"[two]\" Property=\"Cover\" Result=\"[hasCover]\" />" + Set("t:Book", "two", "Title", "[hasCover]", "x:Boolean")
                + "<q:SetPictureFromFileActivity x:TypeArguments=\"t:Book\" Record=\"[one]\" Property=\"Cover\" Path=\"" + picture + "\" />"
                + "<q:GetPropertyActivity x:TypeArguments=\"t:Book, d:Image\" Record=\"[one]\" Property=\"Cover\" Result=\"[cover]\" />"
                + "<q:SetPictureFromImageActivity x:TypeArguments=\"t:Book\" Record=\"[two]\" Property=\"Cover\" Image=\"[cover]\" />"
                + "<q:SavePicturePropertyActivity x:TypeArguments=\"t:Book\" Record=\"[two]\" Property=\"Cover\" Path=\"" + saved + "\" Format=\"Png\" />");
            Assert.Equal("chapter one", File.ReadAllText(copy));
            // CheckForFile on One saw the file and CheckForImage on Two found no cover; each
            // result was written into the title.
            Assert.Equal(new[] { "True", "False" }, Records(typeof(Book)).Select(b => b["Title"]));
            // The file property keeps the source file's name.
            Assert.Equal("notes.txt", ((FileData)Records(typeof(Book))[0]["File"]).FileName);
            using (Bitmap cover = new Bitmap(saved))
            {
                Assert.Equal(Color.Red.ToArgb(), cover.GetPixel(1, 1).ToArgb());
            }
            Assert.NotNull(Records(typeof(Book))[1]["Cover"]);
        }

        [Fact]
        public void Import_ReadsACsvFileIntoRecords()
        {
            // The template maps the CSV column "Book title" to Title for Book; the Pages column
            // has no mapping.
            string template = Add(typeof(ImportTemplateObject), "ClassType", typeof(Book).AssemblyQualifiedName, "FieldMap", "Book title=Title");
            // The quoted first value contains a comma and must stay one field.
            string csv = folder.File("books.csv", "Book title,Pages\n\"Dune, part one\",412\nEmma,300\n");
            Run(Var("cb:RecordCollection(t:Book)", "books") + Var("cb:RecordCollection(t:Book)", "again"),
                "<q:ImportActivity x:TypeArguments=\"t:Book\" Template=\"" + template + "\" Path=\"" + csv + "\" Result=\"[books]\" />"
                + "<q:SaveRecordCollectionActivity x:TypeArguments=\"t:Book\" Records=\"[books]\" />"
                + "<q:ImportApiActivity x:TypeArguments=\"t:Book\" Template=\"" + template + "\" Path=\"" + csv + "\" Result=\"[again]\" />"
                + "<q:SaveRecordCollectionActivity x:TypeArguments=\"t:Book\" Records=\"[again]\" />");
            // Each import's result was saved, so both rows appear twice, once per import activity.
            Assert.Equal(new[] { "Dune, part one", "Emma", "Dune, part one", "Emma" }, Records(typeof(Book)).Select(b => b["Title"]));
        }

        [Fact]
        public void ApiRecords_AreCreatedReadUpdatedListedAndDeletedThroughTheApi()
        {
            // Kim and Lee are created and saved. Kim is read back by id and renamed Kimberly, and
            // Lee is deleted. The loop over crm's records sets Email, and the loop over the
            // project's records renames each to Everywhere.
            Run(Var("ui:Contact", "kim") + Var("ui:Contact", "read") + Var("ui:Contact", "lee") + Var("x:String", "id") + Var("sg:IList(ui:Contact)", "all") + Var("cm:BindingList(ui:Contact)", "everywhere"),
                "<q:NewApiRecordActivity x:TypeArguments=\"ui:Contact\" DatabaseName=\"crm\" Result=\"[kim]\" />"
                + "<q:SetApiPropertyActivity x:TypeArguments=\"ui:Contact, x:String\" Record=\"[kim]\" Property=\"Name\" Value=\"Kim\" /><q:SaveApiRecordActivity x:TypeArguments=\"ui:Contact\" Record=\"[kim]\" />"
                + "<q:NewApiRecordActivity x:TypeArguments=\"ui:Contact\" DatabaseName=\"crm\" Result=\"[lee]\" />"
                + "<q:SetApiPropertyActivity x:TypeArguments=\"ui:Contact, x:String\" Record=\"[lee]\" Property=\"Name\" Value=\"Lee\" /><q:SaveApiRecordActivity x:TypeArguments=\"ui:Contact\" Record=\"[lee]\" />"
                + "<q:GetApiRecordIdActivity x:TypeArguments=\"ui:Contact\" Record=\"[kim]\" Result=\"[id]\" />"
                + "<q:GetApiRecordByIdActivity x:TypeArguments=\"ui:Contact\" DatabaseName=\"crm\" Key=\"[id]\" Result=\"[read]\" />"
                + "<q:SetApiPropertyActivity x:TypeArguments=\"ui:Contact, x:String\" Record=\"[read]\" Property=\"Name\" Value=\"Kimberly\" /><q:SaveApiRecordActivity x:TypeArguments=\"ui:Contact\" Record=\"[read]\" />"
                + "<q:DeleteApiRecordActivity x:TypeArguments=\"ui:Contact\" Record=\"[lee]\" />"
                + "<q:GetApiRecordsActivity x:TypeArguments=\"ui:Contact\" DatabaseName=\"crm\" Result=\"[all]\" />"
                + "<q:LoopApiRecordsActivity x:TypeArguments=\"ui:Contact\" Values=\"[all]\"><q:LoopApiRecordsActivity.Body><ActivityAction x:TypeArguments=\"ui:Contact\"><ActivityAction.Argument><DelegateInArgument x:TypeArguments=\"ui:Contact\" Name=\"item\" /></ActivityAction.Argument><Sequence>"
                + "<q:SetApiPropertyActivity x:TypeArguments=\"ui:Contact, x:String\" Record=\"[item]\" Property=\"Email\" Value=\"looped@example.org\" /><q:SaveApiRecordActivity x:TypeArguments=\"ui:Contact\" Record=\"[item]\" />"
                + "</Sequence></ActivityAction></q:LoopApiRecordsActivity.Body></q:LoopApiRecordsActivity>"
                + "<q:GetApiProjectRecordsActivity x:TypeArguments=\"ui:Contact\" Result=\"[everywhere]\" />"
                + "<q:LoopApiRecordsActivity x:TypeArguments=\"ui:Contact\" Values=\"[everywhere]\"><q:LoopApiRecordsActivity.Body><ActivityAction x:TypeArguments=\"ui:Contact\"><ActivityAction.Argument><DelegateInArgument x:TypeArguments=\"ui:Contact\" Name=\"item\" /></ActivityAction.Argument><Sequence>"
                + "<q:SetApiPropertyActivity x:TypeArguments=\"ui:Contact, x:String\" Record=\"[item]\" Property=\"Name\" Value=\"Everywhere\" /><q:SaveApiRecordActivity x:TypeArguments=\"ui:Contact\" Record=\"[item]\" />"
                + "</Sequence></ActivityAction></q:LoopApiRecordsActivity.Body></q:LoopApiRecordsActivity>");
            // Reads the contacts straight from the API, under the crm database and the Contact
            // form.
            string json = new WebClient().DownloadString(api.Url + "crm/Contact");
            // The id comes from the response itself: splitting [{..."Id":"k1"}] on quote marks
            // ends with "k1" and "}]", so the second-from-last piece is the id. Everything else
            // must match exactly: one contact, with the loops' Name and Email.
            Assert.Equal("[{\"Name\":\"Everywhere\",\"Email\":\"looped@example.org\",\"Id\":\"" + json.Split('"').Reverse().ElementAt(1) + "\"}]", json);
        }
    }
}
