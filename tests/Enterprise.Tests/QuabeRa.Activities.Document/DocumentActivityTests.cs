/*
 * Tests for the document and Snap report workflow activities, run against a database file in a
 * temporary folder. The fixture registers the VistaDb connection and points the default connection
 * at that file. It then stores two customers, two documents and one report before any test runs,
 * and its Dispose removes the folder. Each test builds a XAML workflow by pasting variable
 * declarations and activity elements into a fixed shell and runs it through Run. It then checks
 * the text written to the output writer, the trace captured in printed, the files saved under the
 * folder and the records read back through a new session.
 */
using System;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using AutomationServer.Module;
using DevExpress.Xpo;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data;
using QuabeRa.Data.VistaDb;
using QuabeRa.Utils;
using UglyToad.PdfPig;
using Xunit;

namespace Enterprise.Tests.Documents
{
    /// <summary>The records the documents and reports are filled from.</summary>
    public class Customer : TigerObjectBase
    {
        public Customer(Session session) : base(session)
        {
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            // The setter goes through SetPropertyValue instead of assigning the field, so XPO sees
            // the change and writes the new name when the unit of work commits.
            set { SetPropertyValue(nameof(Name), ref _Name, value); }
        }
    }

    /// <summary>
    /// A data file with two customers, a letter whose merge field takes a customer's name, and a Snap
    /// report that shows its parameters and lists the customers.
    /// </summary>
    public class DocumentFixture : IDisposable
    {
        /// <summary>
        /// Report definition kept as text and stored as UTF-8 bytes in the report record. It
        /// declares one data source and five parameters of string, date, int, decimal and bool
        /// type, each with a default. Its RTF has SNTEXT fields for every parameter and for the
        /// customer name. The tests expect the Title field to show its default before any parameter
        /// is set, and the Customer.Name field to list every customer.
        /// </summary>
        private const string Snx = @"<Snap><DataSource Name=""Customer"" />
<Parameter Name=""Title"" Type=""System.String"">All</Parameter><Parameter Name=""Day"" Type=""System.DateTime"">2024-01-01</Parameter>
<Parameter Name=""Count"" Type=""System.Int32"">0</Parameter><Parameter Name=""Rate"" Type=""System.Decimal"">0</Parameter>
<Parameter Name=""Active"" Type=""System.Boolean"">False</Parameter>
<Rtf>{\rtf1 {\field{\*\fldinst SNTEXT Parameters.Title}{\fldrslt }} on {\field{\*\fldinst SNTEXT Parameters.Day}{\fldrslt }}: {\field{\*\fldinst SNTEXT Parameters.Count}{\fldrslt }} at {\field{\*\fldinst SNTEXT Parameters.Rate}{\fldrslt }}, {\field{\*\fldinst SNTEXT Parameters.Active}{\fldrslt }}\par {\field{\*\fldinst SNTEXT Customer.Name}{\fldrslt }}}</Rtf></Snap>";

        /// <summary>
        /// Holds the database file and every file the workflows save; xUnit makes one fixture for
        /// the test class, so all its tests share this folder and the records in it.
        /// </summary>
        public readonly TempFolder Folder = new TempFolder();
        /// <summary>
        /// Keys of the first customer, the merge letter and the report, taken from Id as strings.
        /// Ada becomes the workflow's targetObjectId, Report is pasted into the XAML as a key, and
        /// Letter is parsed back to a Guid to reload the record.
        /// </summary>
        public readonly string Ada, Letter, Report;

        public DocumentFixture()
        {
            // VistaConnection is registered as the IConnection type before the default connection
            // is set, so later lookups of IConnection resolve to it.
            TypeRepository.Register<IConnection>(typeof(VistaConnection));
            // The database file lives in the fixture's own temporary folder, so each fixture
            // starts from a new file, and Dispose deletes it with the folder.
            DefaultConnectionManager.Instance.SetDefaultConnection(Path.Combine(Folder.Path, "documents.brirera"), true);
            using (UnitOfWork uow = DefaultConnectionManager.Instance.GetSession(true))
            {
                // Only the first customer's key is kept; every workflow receives it as
                // targetObjectId and loads that customer with GetRecordActivity.
                Ada = new Customer(uow) { Name = "Ada" }.Id;
                new Customer(uow) { Name = "Bob" };
                // A second document whose name contains an apostrophe. The first test finds it
                // through a criteria whose {Name} placeholder is filled from a parameter list, and
                // expects its text back.
                new DocumentObject(uow) { Name = "Bob's note", Content = @"{\rtf1 Found by its name}" };
                // RTF with one MERGEFIELD on Name; merging with a customer replaces it with that
                // customer's name. The second test counts records named Letter to see whether a
                // merge stores a new record.
                Letter = new DocumentObject(uow) { Name = "Letter", Content = @"{\rtf1 Dear {\field{\*\fldinst MERGEFIELD Name}{\fldrslt Name}}, welcome.}" }.Id;
                // The report gets a form source and a data source whose Name matches the
                // DataSource element and the Customer.Name field in Snx, with Customer as its
                // DataType.
                SnapReportObject report = new SnapReportObject(uow) { Name = "Customers", FormSource = new FormObject(uow) { Name = "Customer" }, Content = Encoding.UTF8.GetBytes(Snx) };
                report.DataSources.Add(new SnapReportDataSourceObject(uow) { Name = "Customer", DataType = typeof(Customer) });
                Report = report.Id;
                // Nothing is written until this commit, so every record exists before a test opens
                // its own session.
                uow.CommitChanges();
            }
        }

        public void Dispose()
        {
            Folder.Dispose();
        }
    }

    /// <summary>
    /// Each group of document and Snap report activities is run as a workflow as the server runs it:
    /// in a scope that gives it an object space of its own, on the customer Ada. What the workflow
    /// writes to "output", the files it saves, what it prints (to the trace) and the records it
    /// stores are checked.
    /// </summary>
    [Collection("Server")]
    public class DocumentActivityTests : IClassFixture<DocumentFixture>
    {
        /// <summary>
        /// XML namespace declarations for the workflow shell. The default namespace is
        /// System.Activities and x is XAML. Every other prefix maps a CLR namespace and assembly,
        /// so elements like da:NewDocumentActivity and type arguments like t:Customer resolve.
        /// </summary>
        private const string Namespaces = @"xmlns=""http://schemas.microsoft.com/netfx/2009/xaml/activities"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
    xmlns:d=""clr-namespace:QuabeRa.Activities.Document;assembly=QuabeRa.Activities.Document""
    xmlns:da=""clr-namespace:QuabeRa.Activities.Document.DocumentActivities;assembly=QuabeRa.Activities.Document""
    xmlns:ds=""clr-namespace:QuabeRa.Activities.Document.SnapeActivities;assembly=QuabeRa.Activities.Document""
    xmlns:q=""clr-namespace:QuabeRa.Activities.BusinessObjects;assembly=QuabeRa.Activities.BusinessObjects""
    xmlns:qc=""clr-namespace:QuabeRa.Activities.Common.BusinessObjects;assembly=QuabeRa.Core"" xmlns:p=""clr-namespace:QuabeRa.Activities.Common;assembly=QuabeRa.Core""
    xmlns:c=""clr-namespace:QuabeRa.Core.BusinessObjects;assembly=QuabeRa.Core""
    xmlns:t=""clr-namespace:Enterprise.Tests.Documents;assembly=Enterprise.Tests""";

        private readonly DocumentFixture fixture;
        /// <summary>
        /// Collects what the workflows write to Trace while Run has its listener attached; the
        /// print activities are checked through it. xUnit makes a new instance of the class for
        /// each test, so it starts empty in every test.
        /// </summary>
        private readonly StringWriter printed = new StringWriter();

        public DocumentActivityTests(DocumentFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Runs a sequence of activities with its variables; returns what it wrote to "output".</summary>
        private string Run(string variables, string activities)
        {
            // The variables go into Sequence.Variables and the activities follow in the same
            // Sequence, so they run in order and share those variables. Every $dir is replaced
            // with the temp folder path, so $dir/note.rtf names a file in that folder.
            string xaml = "<Activity x:Class=\"Documents\" " + Namespaces + "><Sequence><Sequence.Variables>" + variables + "</Sequence.Variables>"
                + activities.Replace("$dir", fixture.Folder.Path) + "</Sequence></Activity>";
            StringWriter output = new StringWriter();
            WorkflowApplicationCompletedEventArgs end = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The loaded activity is wrapped in AutomationObjectSpaceScope. The inputs dictionary
            // supplies the targetObjectId and output values that the XAML refers to as
            // [targetObjectId] and [output].
            WorkflowApplication application = new WorkflowApplication(new AutomationObjectSpaceScope(ActivityXamlServices.Load(new StringReader(xaml))),
                new Dictionary<string, object> { { "targetObjectId", fixture.Ada }, { "output", output } });
            // Completed runs on a workflow thread; storing the arguments and setting the event
            // hands the outcome back to the test thread that waits below.
            application.Completed = e =>
            {
                end = e;
                done.Set();
            };
            // Trace listeners are global, so the listener is added only around the run and removed
            // in finally; a failed or timed-out run then cannot keep writing into this test's
            // printed writer.
            TextWriterTraceListener printer = new TextWriterTraceListener(printed);
            Trace.Listeners.Add(printer);
            try
            {
                application.Run();
                // Waits at most 60 seconds. On a timeout this assertion fails before end, which
                // would still be null, is read.
                Assert.True(done.WaitOne(60000));
            }
            finally
            {
                Trace.Listeners.Remove(printer);
            }
            // A workflow that faults still reaches Completed, with the exception in
            // TerminationException; passing its text as the message shows which activity failed in
            // the test result.
            Assert.True(end.TerminationException == null, Convert.ToString(end.TerminationException));
            return output.ToString();
        }

        /// <summary>
        /// Opens the PDF with PdfPig and joins the text of all its pages with newlines, so a check
        /// can find a phrase on any page.
        /// </summary>
        private static string PdfText(string path)
        {
            using (PdfDocument pdf = PdfDocument.Open(path))
            {
                return string.Join("\n", pdf.GetPages().Select(page => page.Text));
            }
        }

        /// <summary>
        /// Path of a file in the temp folder. This method hides System.IO.File inside the class,
        /// which is why reads of file contents spell out System.IO.File.
        /// </summary>
        private string File(string name)
        {
            return Path.Combine(fixture.Folder.Path, name);
        }

        [Fact]
        public void Documents_AreWrittenMergedSavedAndPrinted()
        {
            // Input for LoadDocumentFileActivity at the end of the workflow; the stored letter is
            // expected to take this paragraph's text once it is saved.
            fixture.Folder.File("in.html", "<html><body><p>Loaded from a file</p></body></html>");
            // The workflow builds a note from text, RTF and HTML, then saves it as a record and as
            // RTF, HTML and PDF files. It merges the letter with the target customer and with all
            // customers, prints the second merge and swaps content between RTF and HTML. Finally
            // it finds a document through a parameterised criteria, loads a file into the letter
            // and saves it. Each WriteLine adds its text and a newline to output, in order.
            string output = Run(@"<Variable x:TypeArguments=""d:DocumentItem"" Name=""note"" /><Variable x:TypeArguments=""d:DocumentItem"" Name=""letter"" />
      <Variable x:TypeArguments=""d:DocumentItem"" Name=""one"" /><Variable x:TypeArguments=""d:DocumentItem"" Name=""all"" />
      <Variable x:TypeArguments=""t:Customer"" Name=""ada"" /><Variable x:TypeArguments=""qc:RecordCollection(t:Customer)"" Name=""customers"" />
      <Variable x:TypeArguments=""x:String"" Name=""text"" /><Variable x:TypeArguments=""p:ParameterList"" Name=""names"" />", @"
    <da:NewDocumentActivity Result=""[note]"" />
    <da:SetDocumentTextActivity Document=""[note]"" Value=""Plain"" />
    <da:AppendDocumentTextActivity Document=""[note]"" Value="" text"" />
    <da:AppendDocumentRtfActivity Document=""[note]"" Value=""{\rtf1 \par Rtf}"" />
    <da:AppendDocumentHtmlActivity Document=""[note]"" Value=""&lt;br&gt;Html"" />
    <da:GetDocumentTextActivity Document=""[note]"" Result=""[text]"" />
    <WriteLine Text=""[text]"" TextWriter=""[output]"" />
    <da:SaveDocumentRecordActivity Document=""[note]"" />
    <da:SaveDocumentActivity Document=""[note]"" File=""$dir/note.rtf"" />
    <da:SaveDocumentActivity Document=""[note]"" File=""$dir/note.html"" />
    <da:SaveDocumentPdfActivity Document=""[note]"" File=""$dir/note.pdf"" />
    <da:FindDocumentActivity x:TypeArguments=""c:DocumentObject"" Criteria=""Name = 'Letter'"" Result=""[letter]"" />
    <q:GetRecordActivity x:TypeArguments=""t:Customer"" Key=""[targetObjectId]"" Result=""[ada]"" />
    <da:DocumentMailMergeRecordActivity x:TypeArguments=""t:Customer"" Document=""[letter]"" Record=""[ada]"" Result=""[one]"" />
    <da:GetDocumentHtmlActivity Document=""[one]"" Result=""[text]"" />
    <WriteLine Text=""[text]"" TextWriter=""[output]"" />
    <q:GetAllRecordsCollectionActivity x:TypeArguments=""t:Customer"" Result=""[customers]"" />
    <da:DocumentMailMergeCollectionActivity x:TypeArguments=""t:Customer"" Document=""[letter]"" Data=""[customers]"" Result=""[all]"" />
    <da:DocumentPrintActivity Document=""[all]"" />
    <da:SetDocumentRtfActivity Document=""[one]"" Value=""{\rtf1 Rtf only}"" />
    <da:GetDocumentTextActivity Document=""[one]"" Result=""[text]"" />
    <WriteLine Text=""[text]"" TextWriter=""[output]"" />
    <da:SetDocumentHtmlActivity Document=""[all]"" Value=""&lt;p&gt;Html only&lt;/p&gt;"" />
    <da:GetDocumentRtfActivity Document=""[all]"" Result=""[text]"" />
    <WriteLine Text=""[text]"" TextWriter=""[output]"" />
    <q:NewParameterListActivity Result=""[names]"" /><q:AddTextParameterActivity Parameters=""[names]"" Name=""Name"" Value=""Bob's note"" />
    <da:FindDocumentActivity x:TypeArguments=""c:DocumentObject"" Criteria=""Name = '{Name}'"" Parameters=""[names]"" Result=""[one]"" />
    <da:GetDocumentTextActivity Document=""[one]"" Result=""[text]"" />
    <WriteLine Text=""[text]"" TextWriter=""[output]"" />
    <da:LoadDocumentFileActivity Document=""[letter]"" File=""$dir/in.html"" />
    <da:SaveDocumentRecordActivity Document=""[letter]"" />");

            // Output is split on the platform newline so single-line results can be matched as
            // whole lines, while the multi-line note text is matched against the whole output.
            string[] lines = output.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // The note's text: the appended text joins the first line, while the RTF \par and the
            // HTML <br> each start a new line.
            Assert.Contains("Plain text\r\nRtf\r\nHtml", output);
            Assert.Contains("<p>Dear Ada, welcome.</p>", output);
            Assert.Contains("Rtf only", lines);
            Assert.Contains("Found by its name", lines);
            // GetDocumentRtf after SetDocumentHtml gives one line that starts an RTF document and
            // still holds the HTML text.
            Assert.Contains(lines, line => line.StartsWith(@"{\rtf1") && line.Contains("Html only"));
            // Printing the merge of all customers writes one merged letter per customer to the
            // trace.
            Assert.Contains("Printed: Dear Ada, welcome.\r\nDear Bob, welcome.", printed.ToString());
            // The same SaveDocumentActivity writes a different format by file extension: .rtf
            // keeps \par breaks, and .html gets one paragraph per line of the note.
            Assert.Contains(@"Plain text\par Rtf\par Html}", System.IO.File.ReadAllText(File("note.rtf")));
            Assert.Contains("<p>Plain text</p><p>Rtf</p><p>Html</p>", System.IO.File.ReadAllText(File("note.html")));
            Assert.Contains("Plain text", PdfText(File("note.pdf")));
            // A new session reads what the workflow committed through its own object space.
            using (UnitOfWork uow = DefaultConnectionManager.Instance.GetSession(true))
            {
                Assert.Equal("Loaded from a file", uow.GetObjectByKey<DocumentObject>(Guid.Parse(fixture.Letter)).Text);
                // SaveDocumentRecordActivity on a document made by NewDocumentActivity stores a
                // record with no name; exactly one such record holds the note's text.
                Assert.Single(new XPCollection<DocumentObject>(uow), d => d.Name == null && d.Text == "Plain text\r\nRtf\r\nHtml");
            }
        }

        [Fact]
        public void MergedDocument_IsStoredOnlyWhenSaved()
        {
            // Counts the stored documents named Letter, each call with a fresh session so it sees
            // everything committed so far.
            Func<int> letters = () =>
            {
                using (UnitOfWork uow = DefaultConnectionManager.Instance.GetSession(true))
                {
                    return new XPCollection<DocumentObject>(uow).Count(d => d.Name == "Letter");
                }
            };
            // The count is taken inside this test, so saves made by other tests sharing the
            // fixture do not change the expected difference.
            int before = letters();
            // Two merges of the same letter with the same customer; only the second result is
            // saved.
            Run(@"<Variable x:TypeArguments=""d:DocumentItem"" Name=""letter"" /><Variable x:TypeArguments=""t:Customer"" Name=""ada"" />
      <Variable x:TypeArguments=""d:DocumentItem"" Name=""one"" /><Variable x:TypeArguments=""d:DocumentItem"" Name=""two"" />", @"
    <da:FindDocumentActivity x:TypeArguments=""c:DocumentObject"" Criteria=""Name = 'Letter'"" Result=""[letter]"" />
    <q:GetRecordActivity x:TypeArguments=""t:Customer"" Key=""[targetObjectId]"" Result=""[ada]"" />
    <da:DocumentMailMergeRecordActivity x:TypeArguments=""t:Customer"" Document=""[letter]"" Record=""[ada]"" Result=""[one]"" />
    <da:DocumentMailMergeRecordActivity x:TypeArguments=""t:Customer"" Document=""[letter]"" Record=""[ada]"" Result=""[two]"" />
    <da:SaveDocumentRecordActivity Document=""[two]"" />");
            // Exactly one new Letter record. A merge result is stored only by
            // SaveDocumentRecordActivity, and saving it adds a record with the source's name
            // instead of replacing the original.
            Assert.Equal(before + 1, letters());
        }

        [Fact]
        public void SnapReports_AreFilledMergedSavedAndPrintedWithParameters()
        {
            // The report is opened by key, filled, extended with text, RTF and HTML, and saved as
            // SNX and PDF. A copy found by name gets a value for each parameter type and is
            // printed. It is then merged with the target customer and with all customers, and the
            // last merge is saved as PDF.
            string output = Run(@"<Variable x:TypeArguments=""d:SnapReportItem"" Name=""report"" /><Variable x:TypeArguments=""d:SnapReportItem"" Name=""found"" />
      <Variable x:TypeArguments=""d:SnapReportItem"" Name=""one"" /><Variable x:TypeArguments=""d:SnapReportItem"" Name=""all"" />
      <Variable x:TypeArguments=""t:Customer"" Name=""ada"" /><Variable x:TypeArguments=""qc:RecordCollection(t:Customer)"" Name=""customers"" />
      <Variable x:TypeArguments=""x:String"" Name=""text"" />", @"
    <ds:NewSnapReportActivity Key=""" + fixture.Report + @""" Result=""[report]"" />
    <ds:SnapCreateReportActivity Document=""[report]"" />
    <ds:GetSnapReportRtfActivity Document=""[report]"" Result=""[text]"" />
    <WriteLine Text=""[text]"" TextWriter=""[output]"" />
    <ds:AppendSnapReportTextActivity Document=""[report]"" Value="" End"" />
    <ds:AppendSnapReportRtfActivity Document=""[report]"" Value=""{\rtf1 \par Rtf}"" />
    <ds:AppendSnapReportHtmlActivity Document=""[report]"" Value=""&lt;br&gt;Html"" />
    <ds:GetSnapReportHtmlActivity Document=""[report]"" Result=""[text]"" />
    <WriteLine Text=""[text]"" TextWriter=""[output]"" />
    <ds:SaveSnapReportActivity Document=""[report]"" File=""$dir/customers.snx"" />
    <ds:SaveSnapReportPdfActivity Document=""[report]"" File=""$dir/customers.pdf"" />
    <ds:FindSnapReportActivity Criteria=""Name = 'Customers'"" Result=""[found]"" />
    <ds:SnapSetStringParameterActivity Document=""[found]"" Name=""Title"" Value=""Spring"" />
    <ds:SnapSetDateParameterActivity Document=""[found]"" Name=""Day"" Value=""2024-05-01"" />
    <ds:SnapSetNumberParameterActivity Document=""[found]"" Name=""Count"" Value=""3"" />
    <ds:SnapSetDecimalParameterActivity Document=""[found]"" Name=""Rate"" Value=""12.5"" />
    <ds:SnapSetBoolParameterActivity Document=""[found]"" Name=""Active"" Value=""True"" />
    <ds:SnapReportPrintActivity Document=""[found]"" />
    <q:GetRecordActivity x:TypeArguments=""t:Customer"" Key=""[targetObjectId]"" Result=""[ada]"" />
    <ds:SnapCreateMailMergeRecordActivity x:TypeArguments=""t:Customer"" Document=""[found]"" Record=""[ada]"" Result=""[one]"" />
    <ds:GetSnapReportHtmlActivity Document=""[one]"" Result=""[text]"" />
    <WriteLine Text=""[text]"" TextWriter=""[output]"" />
    <q:GetAllRecordsCollectionActivity x:TypeArguments=""t:Customer"" Result=""[customers]"" />
    <ds:SnapCreateMailMergeActivity x:TypeArguments=""t:Customer"" Document=""[found]"" Data=""[customers]"" Result=""[all]"" />
    <ds:SaveSnapReportPdfActivity Document=""[all]"" File=""$dir/letters.pdf"" />");

            string[] lines = output.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            // lines[0] is the filled report's RTF. The Title field still shows its default, and
            // the Customer.Name field holds every customer joined by \par.
            Assert.Contains(@"{\fldrslt All}", lines[0]);
            Assert.Contains(@"{\fldrslt Ada\par Bob}", lines[0]);
            // The appended text continues the paragraph of the last customer name, and the RTF and
            // HTML additions each start a new paragraph.
            Assert.Contains("<p>Bob End</p><p>Rtf</p><p>Html</p>", lines[1]);
            // Merging with one record leaves only that customer in the list, so the other name
            // must be absent from the same line.
            Assert.Contains("<p>Ada</p>", lines[2]);
            Assert.DoesNotContain("Bob", lines[2]);
            // The expected text is built with string.Format under the current culture, so the date
            // and decimal match the culture the test runs in; for example 12.5m prints as 12.5 or
            // 12,5.
            Assert.Contains(string.Format("Printed: Spring on {0}: 3 at {1}, True", new DateTime(2024, 5, 1), 12.5m), printed.ToString());
            XElement snx = XDocument.Load(File("customers.snx")).Root;
            // The saved SNX keeps all five parameter declarations in their original order.
            Assert.Equal(new[] { "Title", "Day", "Count", "Rate", "Active" }, snx.Elements("Parameter").Select(p => (string)p.Attribute("Name")));
            // The Rtf element holds the appended content right after the customer list.
            Assert.Contains(@"Bob}} End\par Rtf\par Html}", (string)snx.Element("Rtf"));
            Assert.Contains("Bob End", PdfText(File("customers.pdf")));
            // The merge with all customers is saved as one PDF that must contain both names; the
            // PDF text is passed as the failure message.
            string letters = PdfText(File("letters.pdf"));
            Assert.True(letters.Contains("Ada") && letters.Contains("Bob"), letters);
        }
    }
}
