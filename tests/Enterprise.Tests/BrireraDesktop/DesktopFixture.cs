using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrireraDesktop;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Templates;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using QuabeRa.Automation.BusinessObjects.ObjectWorkflows;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Core.Settings;
using QuabeRa.Data;
using QuabeRa.Utils;
using Xunit;

namespace Enterprise.Tests.Desktop
{
    /// <summary>
    /// Desktop shares the program's singletons and the default connection, so its tests run one at
    /// a time after the other tests.
    /// </summary>
    [CollectionDefinition("Desktop", DisableParallelization = true)]
    public class DesktopCollection : ICollectionFixture<DesktopFixture>
    {
    }

    /// <summary>
    /// Desktop opened as Brander's Run starts it (test mode), on a software with a Supplier form
    /// and a Sample form with a property of each kind, named as its kind (Combo, RadioButton and
    /// Enum offer Low and High), with its main window shown.
    /// </summary>
    public class DesktopFixture : IDisposable
    {
        public static readonly string[] Kinds = { "Color", "CalenderDateTime", "Date", "Year", "MonthYear", "Currency", "Percentage", "Decimal", "Float", "Combo", "RadioButton", "Directory", "FilePath", "EmailAddress", "Website", "WebsiteUrl", "IP", "Enum", "FileData", "Lookup", "GeneratedClassType", "Memo", "TimeSpan", "Toggle", "Rating", "Picture", "Graphic" };

        private readonly TempFolder folder = new TempFolder();

        public DesktopFixture()
        {
            string data = Path.Combine(folder.Path, "shop.brirera");
            using (UnitOfWork uow = new UnitOfWork(XpoDefault.GetDataLayer(data, AutoCreateOption.DatabaseAndSchema)))
            {
                SoftwareObject software = new SoftwareObject(uow) { SoftwareTitle = "Shop", SoftwareVersion = "1.0" };
                FormObject supplier = new FormObject(uow) { Name = "Supplier" };
                supplier.Properties.Add(new FormPropertyObject(uow) { PropertyName = "Name", PropertyCaption = "Name" });
                supplier.Properties.Add(new FormPropertyObject(uow) { PropertyName = "Status", PropertyCaption = "Status" });
                software.Forms.Add(supplier);
                FormObject sample = new FormObject(uow) { Name = "Sample" };
                foreach (string kind in Kinds)
                {
                    FormPropertyObject property = new FormPropertyObject(uow) { PropertyName = kind, PropertyCaption = kind, PropertyType = kind };
                    property.PropertyItems.Add(new FormPropertyItemObject(uow) { Caption = "Low" });
                    property.PropertyItems.Add(new FormPropertyItemObject(uow) { Caption = "High" });
                    sample.Properties.Add(property);
                }
                software.Forms.Add(sample);
                uow.CommitChanges();
            }
            Application = Program.Open(SoftwareSetting.GetSoftwareSetting(new[] { data, "True", folder.Path, "1.0", "False", "False", "True" }));
            Application.Logon();
            Application.ShowStartupWindow();
        }

        public DesktopApplication Application { get; private set; }

        public Type SupplierType
        {
            get { return TypeRepository.GetItem<ISoftware>().ClassAssembly.GetType("QuabeRa.Builder.Client.UI.Supplier"); }
        }

        public Type SampleType
        {
            get { return TypeRepository.GetItem<ISoftware>().ClassAssembly.GetType("QuabeRa.Builder.Client.UI.Sample"); }
        }

        /// <summary>Writes objects in a unit of work of its own and returns what the callback returns.</summary>
        public T Write<T>(Func<UnitOfWork, T> create)
        {
            using (UnitOfWork uow = DefaultConnectionManager.Instance.GetSession(true))
            {
                T created = create(uow);
                uow.CommitChanges();
                return created;
            }
        }

        /// <summary>A new supplier with this status; returns its key.</summary>
        public Guid Supplier(string name, string status)
        {
            return Write(uow =>
            {
                TigerObjectBase supplier = (TigerObjectBase)Activator.CreateInstance(SupplierType, uow);
                SupplierType.GetProperty("Name").SetValue(supplier, name);
                SupplierType.GetProperty("Status").SetValue(supplier, status);
                return supplier.Oid;
            });
        }

        /// <summary>An active workflow on suppliers, run on creation or where the criteria fit.</summary>
        public BusinessObjectWorkflow Workflow(string name, bool onCreate = false, string criteria = null)
        {
            return Write(uow => new BusinessObjectWorkflow(uow) { Name = name, TargetObjectType = SupplierType, IsActive = true, OnCreate = onCreate, FitsCriteria = criteria != null, Criteria = criteria });
        }

        /// <summary>
        /// Opens a new record of a list, by caption, and types the editors' texts (by property; null
        /// leaves an editor as it is); returns its window.
        /// </summary>
        public Window New(string list, Func<string, string> text)
        {
            Navigate(list);
            Click(Application.MainWindow, "New");
            Window detail = DetailWindow;
            foreach (PropertyEditor editor in ((DetailView)detail.View).GetItems<PropertyEditor>().Where(e => text(e.PropertyName) != null))
            {
                ((Control)editor.Control).Text = text(editor.PropertyName);
            }
            return detail;
        }

        public List<T> Read<T>() where T : class
        {
            using (UnitOfWork uow = DefaultConnectionManager.Instance.GetSession(true))
            {
                return new XPCollection<T>(uow).ToList();
            }
        }

        /// <summary>Shows a navigation item of the main window, by caption.</summary>
        public void Navigate(string caption)
        {
            SingleChoiceAction navigation = Application.MainWindow.GetController<ShowNavigationItemController>().ShowNavigationItemAction;
            navigation.DoExecute(navigation.Items.SelectMany(group => group.Items).Single(item => item.Caption == caption));
        }

        /// <summary>Selects the rows of the main window's list whose objects pass the test.</summary>
        public void Select(Func<object, bool> test)
        {
            foreach (DataGridViewRow row in ((DataGridView)Application.MainWindow.View.Control).Rows)
            {
                row.Selected = test(row.Tag);
            }
        }

        /// <summary>Clicks a window's action button, by caption; it must be enabled.</summary>
        public void Click(Window window, string caption)
        {
            ToolStrip bar = ((Form)window.Template).Controls.OfType<ToolStrip>().Single();
            ToolStripItem button = bar.Items.Cast<ToolStripItem>().Single(item => item.Text == caption);
            Assert.True(button.Enabled, caption + " is enabled");
            button.PerformClick();
        }

        /// <summary>
        /// Does something that opens dialogs; they are answered by the callback (OK when it is
        /// null), and their captions returned.
        /// </summary>
        public List<string> Dialogs(Action action, Func<Form, DialogResult> answer = null)
        {
            List<string> dialogs = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        dialogs.Add(form.Text);
                        form.DialogResult = answer == null ? DialogResult.OK : answer(form);
                    }
                };
                timer.Start();
                action();
            }
            return dialogs;
        }

        /// <summary>The window opened last besides the main one.</summary>
        public Window DetailWindow
        {
            get { return System.Windows.Forms.Application.OpenForms.OfType<FormTemplate>().Last(form => !form.Window.IsMain).Window; }
        }

        public void Dispose()
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.OfType<FormTemplate>().ToList())
            {
                form.Close();
            }
            Application.Dispose();
            folder.Dispose();
        }
    }
}
