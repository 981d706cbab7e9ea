/*
 * End-to-end tests of the automation server: the constructor gives each test a new database in its
 * own temporary folder, registers the connection and software types, and stores a software with a
 * Customer form and an active definition whose XAML marks a customer Visited. Tests then start the
 * service or the server module and write definitions, requests, schedules and commands through
 * short-lived units of work. They poll the database with Eventually until the server's effect
 * shows. A trace listener added in the constructor and removed in Dispose captures the server's
 * log lines for the assertions on hosts and errors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using AutomationServer.Services;
using DevExpress.ExpressApp.Workflow;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Automation.BusinessObjects.ScheduledWorkflows;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Core.Singletons;
using QuabeRa.Data;
using QuabeRa.Data.VistaDb;
using QuabeRa.Utils;
using Xunit;

namespace Enterprise.Tests.AutomationServer
{
    /// <summary>
    /// The server's tests share the default connection and the type repository, so they run one at
    /// a time after the other tests.
    /// </summary>
    [CollectionDefinition("Server", DisableParallelization = true)]
    public class ServerCollection
    {
    }

    /// <summary>
    /// The automation server started as its program starts it, on a software with a customer and a
    /// visit form and a workflow that records a visit of the customer it runs on.
    /// </summary>
    [Collection("Server")]
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// The q and ui prefixes are clr-namespace mappings with an assembly, so a q element or a
        /// ui type argument names a class of that namespace in that assembly; ui:Customer has to be
        /// the class generated for the Customer form, as CustomerType also assumes.
        /// </summary>
        private const string Namespaces = @"xmlns=""http://schemas.microsoft.com/netfx/2009/xaml/activities"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
    xmlns:q=""clr-namespace:QuabeRa.Activities.BusinessObjects;assembly=QuabeRa.Activities.BusinessObjects""
    xmlns:ui=""clr-namespace:QuabeRa.Builder.Client.UI;assembly=QuabeRa.Builder.Client.UI""";

        /// <summary>
        /// The three q steps share the record through the customer variable: GetRecordActivity
        /// takes the input targetObjectId as Key and writes customer, and the next two take it as
        /// Record; Status gets the constant Visited, which Visited polls for.
        /// </summary>
        public const string MarkVisitedXaml = @"<Activity x:Class=""MarkVisited"" " + Namespaces + @">
  <x:Members><x:Property Name=""targetObjectId"" Type=""InArgument(x:Object)"" /></x:Members>
  <Sequence>
    <Sequence.Variables><Variable x:TypeArguments=""ui:Customer"" Name=""customer"" /></Sequence.Variables>
    <q:GetRecordActivity x:TypeArguments=""ui:Customer"" Key=""[targetObjectId]"" Result=""[customer]"" />
    <q:SetPropertyActivity x:TypeArguments=""ui:Customer, x:String"" Record=""[customer]"" Property=""Status"" Value=""Visited"" />
    <q:SaveRecordActivity x:TypeArguments=""ui:Customer"" Record=""[customer]"" />
  </Sequence>
</Activity>";

        /// <summary>A workflow of one activity of 004 (or of the statements, prefix-less).</summary>
        protected static string Workflow(string activity)
        {
            // Every definition built here has the class name Step and the same targetObjectId
            // input as MarkVisitedXaml; the activity is spliced in as raw XAML, so it may use the
            // q prefix or the default activities namespace.
            return @"<Activity x:Class=""Step"" " + Namespaces + @"><x:Members><x:Property Name=""targetObjectId"" Type=""InArgument(x:Object)"" /></x:Members><Sequence>" + activity + "</Sequence></Activity>";
        }

        /// <summary>
        /// A new folder per test, so each test's database file is its own; Dispose releases it.
        /// </summary>
        private readonly TempFolder folder = new TempFolder();
        private readonly Log log = new Log();
        protected readonly string WorkflowId;

        public ServerTests()
        {
            // ISoftware is registered before the end of the constructor reads the software
            // singleton through GetItem<ISoftware>.
            TypeRepository.Register<IConnection>(typeof(VistaConnection));
            TypeRepository.Register<ISoftware>(typeof(SoftwareSingleton));
            DefaultConnectionManager.Instance.SetDefaultConnection(Path.Combine(folder.Path, "software.brirera"), true);
            // The cast assumes GetSession returns a UnitOfWork; every object below is created in
            // it and saved together by the one CommitChanges.
            UnitOfWork uow = (UnitOfWork)DefaultConnectionManager.Instance.GetSession();
            SoftwareObject software = new SoftwareObject(uow) { SoftwareTitle = "Sample", SoftwareVersion = "1.0" };
            FormObject customer = new FormObject(uow) { Name = "Customer" };
            customer.Properties.Add(new FormPropertyObject(uow) { PropertyName = "Name", PropertyCaption = "Name" });
            customer.Properties.Add(new FormPropertyObject(uow) { PropertyName = "Status", PropertyCaption = "Status" });
            software.Forms.Add(customer);
            // Id is read before the commit; Request passes it as TargetWorkflowUniqueId, and the
            // log line for the opened host ends with it.
            WorkflowId = new BusinessObjectWorkflow(uow) { Name = "Mark visited", IsActive = true, Xaml = MarkVisitedXaml }.Id;
            uow.CommitChanges();
            TypeRepository.GetItem<ISoftware>().Software = software;
            Trace.Listeners.Add(log);
        }

        public void Dispose()
        {
            // Trace.Listeners is shared by the whole process, so without this removal the listener
            // would keep collecting lines from later tests.
            Trace.Listeners.Remove(log);
            folder.Dispose();
        }

        /// <summary>Waits up to the given seconds for a condition.</summary>
        protected static bool Eventually(Func<bool> condition, int seconds = 20)
        {
            // Checks ten times a second: with the default 20 seconds that is up to 200 checks 100
            // ms apart, and the final call after the loop gives the result, so a condition turning
            // true at the deadline still passes.
            for (int i = 0; i < seconds * 10 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            return condition();
        }

        /// <summary>Asks the server to run a workflow on an object.</summary>
        protected static void Request(string workflowId, string key)
        {
            // Only stores the request; whether anything runs it is seen later through Visited or
            // the run records.
            Write(uow => new ObjectWorkflowRequest(uow) { TargetWorkflowUniqueId = workflowId, TargetObjectKey = key });
        }

        protected static T Write<T>(Func<UnitOfWork, T> create)
        {
            // Each call opens its own unit of work on the shared data layer, commits before
            // returning and disposes it, so callers only take values such as Id from the returned
            // object.
            using (UnitOfWork uow = new UnitOfWork(DefaultConnectionManager.Instance.GetSession().DataLayer))
            {
                T created = create(uow);
                uow.CommitChanges();
                return created;
            }
        }

        /// <summary>The class the server generated for the customer form, as the data layer resolves it.</summary>
        private static Type CustomerType
        {
            // First throws when no loaded assembly holds the class, so every caller here runs
            // after an AutomationService has been created.
            get { return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("QuabeRa.Builder.Client.UI.Customer")).First(t => t != null); }
        }

        /// <summary>Adds a customer with the key given and returns the key.</summary>
        protected static string NewCustomer(Guid key)
        {
            return Write(uow =>
            {
                // The class is not known at compile time, so it is built by reflection through a
                // constructor taking the unit of work; setting Oid fixes the key, so the Guid a
                // test chose can be found again, and Visited parses the returned Id back to that
                // Guid.
                TigerObjectBase customer = (TigerObjectBase)Activator.CreateInstance(CustomerType, uow);
                customer.Oid = key;
                return customer.Id;
            });
        }

        /// <summary>Waits until the customer's status is Visited.</summary>
        protected static bool Visited(string key, int seconds = 20)
        {
            return Eventually(() =>
            {
                using (UnitOfWork uow = new UnitOfWork(DefaultConnectionManager.Instance.GetSession().DataLayer))
                {
                    // A new unit of work is opened for each poll, and Status is read by reflection
                    // because the class is generated.
                    object customer = uow.GetObjectByKey(CustomerType, Guid.Parse(key));
                    return (string)CustomerType.GetProperty("Status").GetValue(customer) == "Visited";
                }
            }, seconds);
        }

        protected static List<T> Read<T>() where T : class
        {
            using (UnitOfWork uow = new UnitOfWork(DefaultConnectionManager.Instance.GetSession().DataLayer))
            {
                return new XPCollection<T>(uow).ToList();
            }
        }

        [Fact]
        public void Start_OpensAHostForEachDefinitionAndRunsItsRequests()
        {
            string hello = Write(uow => new BusinessObjectWorkflow(uow) { Name = "Hello", IsActive = true, Xaml = Workflow("<WriteLine Text=\"hello\" />") }).Id;
            Request(hello, "waiting");
            Write(uow => new ObjectWorkflowRequest(uow) { TargetWorkflowUniqueId = hello });
            using (AutomationService service = new AutomationService())
            {
                // A Completed Hello run shows a queued request ran; the next wait holds once no
                // stored request has a key, and any keyless one left is deleted before the Mark
                // visited request.
                Assert.True(Eventually(() => Read<AutomationScriptRunObject>().Any(r => r.ScriptName == "Hello" && r.State == "Completed")));
                Assert.True(Eventually(() => Read<ObjectWorkflowRequest>().All(r => r.TargetObjectKey == null)));
                Write(uow => { new XPCollection<ObjectWorkflowRequest>(uow).ToList().ForEach(r => r.Delete()); return true; });
                Assert.Equal("Sample Server", service.ServerName);
                Assert.Contains(log.Lines, l => l.Contains("Opened the host of Mark visited at http://localhost:46232/" + WorkflowId));
                string customer = NewCustomer(Guid.NewGuid());
                Request(WorkflowId, customer);
                Assert.True(Visited(customer));
            }
        }

        [Fact]
        public void Stop_ClosesTheHostsAndLeavesRequestsQueued()
        {
            using (AutomationService service = new AutomationService())
            {
                // After Stop a new request must stay queued: Visited waits only 7 seconds for a
                // change that must not come, and Single checks the request is still stored.
                service.Stop();
                Assert.Contains(log.Lines, l => l.Contains("Closed the host of Mark visited"));
                string customer = NewCustomer(Guid.NewGuid());
                Request(WorkflowId, customer);
                Assert.False(Visited(customer, 7));
                Assert.Single(Read<ObjectWorkflowRequest>());
            }
        }

        [Fact]
        public void Restart_ReopensTheHostsAndRunsRequestsAgain()
        {
            using (AutomationService service = new AutomationService())
            {
                service.Restart();
                // One opened-host line comes from starting the service, the other from Restart.
                Assert.Equal(2, log.Lines.Count(l => l.Contains("Opened the host of Mark visited")));
                string customer = NewCustomer(Guid.NewGuid());
                Request(WorkflowId, customer);
                Assert.True(Visited(customer));
            }
        }

        [Fact]
        public void Start_WithABrokenDefinition_LogsTheErrorAndOpensNoHost()
        {
            // The XAML ends inside the root's start tag, so parsing throws XmlException; then no
            // host opens at all, not even Mark visited's, yet the service still starts.
            Write(uow => new BusinessObjectWorkflow(uow) { Name = "Broken", IsActive = true, Xaml = "<Activity x:Class=\"Broken\"" });
            using (AutomationService service = new AutomationService())
            {
                Assert.Contains(log.Lines, l => l.Contains("Error: System.Xml.XmlException"));
                Assert.DoesNotContain(log.Lines, l => l.Contains("Opened the host"));
                Assert.Equal("Sample Server", service.ServerName);
            }
        }

        [Fact]
        public void Start_WithAnUnknownActivity_LogsTheError()
        {
            // NoSuchActivity is in the default activities namespace, so the loader looks for it,
            // finds no type and throws XamlParseException naming the element, which the logged
            // line must contain.
            Write(uow => new BusinessObjectWorkflow(uow) { Name = "Unknown", IsActive = true, Xaml = Workflow("<NoSuchActivity />") });
            using (new AutomationService())
            {
                Assert.Contains(log.Lines, l => l.Contains("Error: System.Xaml.XamlParseException") && l.Contains("NoSuchActivity"));
            }
        }

        [Fact]
        public void Request_RunsTheWorkflowOnItsRecordAndTracksTheRun()
        {
            using (new AutomationService())
            {
                string customer = NewCustomer(Guid.NewGuid());
                Request(WorkflowId, customer);
                Assert.True(Visited(customer));
                AutomationScriptRunObject run = null;
                Assert.True(Eventually(() => (run = Read<AutomationScriptRunObject>().SingleOrDefault(r => r.State == "Completed")) != null));
                // One assertion checks both values: the run carries the definition's name and the
                // customer's key as its target.
                Assert.Equal(new object[] { "Mark visited", customer }, new object[] { run.ScriptName, run.TargetObjectHandle });
                Assert.Empty(Read<ObjectWorkflowRequest>());
                Guid instance = run.InstanceId;
                // Tracking rows are matched by the run's instance id: the whole definition under
                // its name with Completed, and the get-record step as Get Record with Closed.
                Assert.True(Eventually(() => Read<AutomationTrackingObject>().Any(t => t.InstanceId == instance && t.ActivityName == "Mark visited" && t.State == "Completed")));
                Assert.Contains(Read<AutomationTrackingObject>(), t => t.InstanceId == instance && t.ActivityName == "Get Record" && t.State == "Closed");
            }
        }

        [Fact]
        public void Schedules_StartWhenDueOrAskedToRunNow()
        {
            string ada = Guid.NewGuid().ToString(), bob = Guid.NewGuid().ToString();
            // The first schedule has no start time and so is not due; the second started 90
            // minutes ago and recurs hourly. Each runs Mark visited with its customer's key as
            // Parameter.
            Write(uow => new ScheduledWorkflow(uow) { Name = "Visit Ada", IsActive = true, Xaml = Workflow("<q:RunAutoScriptByNameActivity Name=\"Mark visited\" Parameter=\"" + ada + "\" />") });
            Write(uow => new ScheduledWorkflow(uow) { Name = "Visit Bob", IsActive = true, StartTime = DateTime.Now.AddMinutes(-90), RecurEvery = TimeSpan.FromHours(1), Xaml = Workflow("<q:RunAutoScriptByNameActivity Name=\"Mark visited\" Parameter=\"" + bob + "\" />") });
            string runAda = Write(uow => new BusinessObjectWorkflow(uow) { Name = "Run Ada's visit", IsActive = true, Xaml = Workflow("<q:RunScheduleScriptByNameActivity Name=\"Visit Ada\" />") }).Id;
            using (new AutomationService())
            {
                NewCustomer(Guid.Parse(ada));
                NewCustomer(Guid.Parse(bob));
                // The overdue schedule visits its customer within 30 seconds, while the other
                // customer stays unvisited for the one second checked.
                Assert.True(Visited(bob, 30));
                Assert.False(Visited(ada, 1));
                Request(runAda, "");
                Assert.True(Visited(ada, 30));
                List<ScheduledWorkflow> schedules = Read<ScheduledWorkflow>();
                Assert.False(schedules.Single(w => w.Name == "Visit Ada").RunNow);
                // After its run on request, the first schedule is not left set to run now, and its
                // start time stays the unset MinValue.
                Assert.Equal(DateTime.MinValue, schedules.Single(w => w.Name == "Visit Ada").StartTime);
                DateTime next = schedules.Single(w => w.Name == "Visit Bob").StartTime;
                // Started 90 minutes ago and recurring hourly, its next start is about 30 minutes
                // ahead (start plus two hours); the 25 to 31 minute window allows for the time the
                // test has run.
                Assert.InRange(next - DateTime.Now, TimeSpan.FromMinutes(25), TimeSpan.FromMinutes(31));
            }
        }

        [Fact]
        public void Refresh_ServesNewAndEditedDefinitions()
        {
            // global:: is needed because inside Enterprise.Tests.AutomationServer the name
            // AutomationServer means the test namespace; here the server module is driven directly
            // with a base address.
            using (global::AutomationServer.Module.AutomationServer server = new global::AutomationServer.Module.AutomationServer("http://localhost:46232"))
            {
                server.Start();
                Assert.NotNull(server.HostManager.FindHost(WorkflowId));
                string later = Write(uow => new BusinessObjectWorkflow(uow) { Name = "Later", IsActive = true, Xaml = Workflow("<WriteLine Text=\"later\" />") }).Id;
                Write(uow =>
                {
                    BusinessObjectWorkflow edited = uow.GetObjectByKey<BusinessObjectWorkflow>(Guid.Parse(WorkflowId));
                    edited.IsActive = false;
                    return edited;
                });
                // Calls the refresh handler directly instead of waiting for its timer; afterwards
                // the new definition has a host and the deactivated one has none.
                server.RefreshWorkflowDefinitionsService.OnTimer();
                Assert.NotNull(server.HostManager.FindHost(later));
                Assert.Null(server.HostManager.FindHost(WorkflowId));
            }
        }

        [Fact]
        public void CommandRequest_TerminatesAnIdleInstance()
        {
            string waiting = Write(uow => new BusinessObjectWorkflow(uow) { Name = "Wait", IsActive = true, Xaml = Workflow("<Delay Duration=\"00:05:00\" />") }).Id;
            using (new AutomationService())
            {
                Request(waiting, "");
                AutomationScriptRunObject run = null;
                Assert.True(Eventually(() => (run = Read<AutomationScriptRunObject>().SingleOrDefault(r => r.State == "Idle")) != null));
                // The five-minute Delay keeps the run idle; the command names the definition and
                // that run's instance id, after which the run must end Terminated and the command
                // be marked Done.
                Write(uow => new XpoWorkflowInstanceControlCommandRequest(uow) { TargetWorkflowUniqueId = waiting, TargetActivityContextId = run.InstanceId, Command = WorkflowControlCommand.Terminate });
                Assert.True(Eventually(() => Read<AutomationScriptRunObject>().Single().State == "Terminated"));
                Assert.Equal("Done", Read<XpoWorkflowInstanceControlCommandRequest>().Single().Result);
            }
        }

        /// <summary>The lines the server traces.</summary>
        private class Log : TraceListener
        {
            /// <summary>
            /// Trace calls may come from other threads while a test reads, so every access takes
            /// the lock, and Lines hands out a copy.
            /// </summary>
            private readonly List<string> lines = new List<string>();

            public List<string> Lines
            {
                get { lock (lines) { return lines.ToList(); } }
            }

            public override void Write(string message)
            {
                lock (lines)
                {
                    lines.Add(message);
                }
            }

            public override void WriteLine(string message)
            {
                // Each Write or WriteLine call becomes one entry, so a line written in several
                // Write calls would be split and a Contains search would see only one part.
                Write(message);
            }
        }
    }
}
