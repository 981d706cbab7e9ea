using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using AutomationServer.Services;
using DevExpress.Xpo;
using QuabeRa.Automation.BusinessObjects;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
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
        public const string VisitXaml = @"<Activity x:Class=""RecordAVisit""
    xmlns=""http://schemas.microsoft.com/netfx/2009/xaml/activities"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
    xmlns:q=""clr-namespace:QuabeRa.Activities.BusinessObjects;assembly=QuabeRa.Activities.BusinessObjects""
    xmlns:ui=""clr-namespace:QuabeRa.Builder.Client.UI;assembly=QuabeRa.Builder.Client.UI"">
  <x:Members><x:Property Name=""targetObjectId"" Type=""InArgument(x:Object)"" /></x:Members>
  <Sequence>
    <Sequence.Variables><Variable x:TypeArguments=""ui:Visit"" Name=""visit"" /></Sequence.Variables>
    <q:NewRecordActivity x:TypeArguments=""ui:Visit"" Result=""[visit]"" />
    <q:SetPropertyActivity x:TypeArguments=""ui:Visit, x:String"" Record=""[visit]"" Property=""CustomerKey"" Value=""[targetObjectId]"" />
  </Sequence>
</Activity>";

        private readonly TempFolder folder = new TempFolder();
        private readonly Log log = new Log();
        protected readonly string WorkflowId;

        public ServerTests()
        {
            TypeRepository.Register<IConnection>(typeof(VistaConnection));
            TypeRepository.Register<ISoftware>(typeof(SoftwareSingleton));
            DefaultConnectionManager.Instance.SetDefaultConnection(Path.Combine(folder.Path, "software.brirera"), true);
            UnitOfWork uow = (UnitOfWork)DefaultConnectionManager.Instance.GetSession();
            SoftwareObject software = new SoftwareObject(uow) { SoftwareTitle = "Sample", SoftwareVersion = "1.0" };
            software.Forms.Add(Form(uow, "Customer", "Name"));
            software.Forms.Add(Form(uow, "Visit", "CustomerKey"));
            WorkflowId = new BusinessObjectWorkflow(uow) { Name = "Record a visit", IsActive = true, Xaml = VisitXaml }.Id;
            uow.CommitChanges();
            TypeRepository.GetItem<ISoftware>().Software = software;
            Trace.Listeners.Add(log);
        }

        private static FormObject Form(Session session, string name, string property)
        {
            FormObject form = new FormObject(session) { Name = name };
            form.Properties.Add(new FormPropertyObject(session) { PropertyName = property, PropertyCaption = property });
            return form;
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(log);
            folder.Dispose();
        }

        /// <summary>Waits up to the given seconds for a condition.</summary>
        protected static bool Eventually(Func<bool> condition, int seconds = 20)
        {
            for (int i = 0; i < seconds * 10 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            return condition();
        }

        /// <summary>Asks for the visit workflow on a customer key and waits until its run ends.</summary>
        protected AutomationScriptRunObject RequestVisit(string customerKey, int seconds = 20)
        {
            using (UnitOfWork uow = new UnitOfWork(DefaultConnectionManager.Instance.GetSession().DataLayer))
            {
                new ObjectWorkflowRequest(uow) { TargetWorkflowUniqueId = WorkflowId, TargetObjectKey = customerKey };
                uow.CommitChanges();
            }
            AutomationScriptRunObject run = null;
            Eventually(() => (run = Read<AutomationScriptRunObject>().FirstOrDefault(r => r.TargetObjectHandle == customerKey && r.State == "Completed")) != null, seconds);
            return run;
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
            using (AutomationService service = new AutomationService())
            {
                Assert.Equal("Sample Server", service.ServerName);
                Assert.Contains(log.Lines, l => l.Contains("Opened the host of Record a visit at http://localhost:46232/" + WorkflowId));
                Assert.NotNull(RequestVisit("customer-1"));
            }
        }

        [Fact]
        public void Stop_ClosesTheHostsAndLeavesRequestsQueued()
        {
            using (AutomationService service = new AutomationService())
            {
                service.Stop();
                Assert.Contains(log.Lines, l => l.Contains("Closed the host of Record a visit"));
                Assert.Null(RequestVisit("customer-2", 7));
                Assert.Single(Read<ObjectWorkflowRequest>());
            }
        }

        [Fact]
        public void Restart_ReopensTheHostsAndRunsRequestsAgain()
        {
            using (AutomationService service = new AutomationService())
            {
                service.Restart();
                Assert.Equal(2, log.Lines.Count(l => l.Contains("Opened the host of Record a visit")));
                Assert.NotNull(RequestVisit("customer-3"));
            }
        }

        [Fact]
        public void Start_WithABrokenDefinition_LogsTheErrorAndOpensNoHost()
        {
            using (UnitOfWork uow = new UnitOfWork(DefaultConnectionManager.Instance.GetSession().DataLayer))
            {
                new BusinessObjectWorkflow(uow) { Name = "Broken", IsActive = true, Xaml = "<Activity x:Class=\"Broken\"" };
                uow.CommitChanges();
            }
            using (AutomationService service = new AutomationService())
            {
                Assert.Contains(log.Lines, l => l.Contains("Error: System.Xml.XmlException"));
                Assert.DoesNotContain(log.Lines, l => l.Contains("Opened the host"));
                Assert.Equal("Sample Server", service.ServerName);
            }
        }

        /// <summary>The lines the server traces.</summary>
        private class Log : TraceListener
        {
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
                Write(message);
            }
        }
    }
}
