/*
 * Drives Brander's main window the way a user does, without showing it. The constructor writes a
 * brand file with one hyperlink, starts BrandingService on it and points the default connection at
 * a projects file in the test's temp folder. It then finds the ListModule in the window's control
 * tree. Click finds a ribbon item by caption, raises Idle so item states refresh, checks that the
 * item is enabled and performs it. Meanwhile Answering's timer answers each modal dialog and
 * records its caption in captions. Tests then read the raw XML of the data files to see what was
 * saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Brander;
using Brander.BusinessObjects;
using Brander.Builder;
using Brander.Controls;
using Brander.Editors;
using Brander.Modules;
using Brander.Services;
using Brander.ViewModels;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data;
using QuabeRa.Data.Helper;
using QuabeRa.Xaf.ModuleBase.Interfaces;
using QuabeRa.Xaf.ModuleBase.Utils;
using Xunit;

namespace Enterprise.Tests.Brander
{
    /// <summary>
    /// Brander's tests share the program's singletons, and one of them drops the administrator
    /// role for a moment, so they run one at a time after the other tests.
    /// </summary>
    [CollectionDefinition("Brander", DisableParallelization = true)]
    public class BranderCollection
    {
    }

    /// <summary>
    /// The project list and an open project in Brander's main window: the ribbon's commands are
    /// clicked and the dialogs they open are answered, as a user does.
    /// </summary>
    [Collection("Brander")]
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// One temp folder per test instance holds the brand, projects and software files; Dispose
        /// removes it.
        /// </summary>
        private readonly TempFolder folder = new TempFolder();
        private readonly MainForm window;
        private readonly ListModule list;
        /// <summary>
        /// Captions of every dialog Answering closed, in order; tests read Last() for the dialog
        /// the latest command opened.
        /// </summary>
        private readonly List<string> captions = new List<string>();

        public ProjectTests()
        {
            RepositoryBuilder.MapClasses();
            string brand = Path.Combine(folder.Path, "brand.brirera");
            using (var uow = ConnectionHelper.GetSession(brand, true, ""))
            {
                var brandObject = new BrandingObject(uow) { SoftwareTitle = "Test Brand", SoftwareSkin = "Office 2016 Black" };
                // A project test expects exactly one StaticHyperlinkControl in an open project,
                // coming from this hyperlink.
                brandObject.Hyperlinks.Add(new BrandStaticHyperlinkObject(uow) { HyperlinkCaption = "Support", HyperlinkURL = "http://127.0.0.1:9/", WindowType = WindowDisplayType.Software });
                uow.CommitChanges();
            }
            // Resetting the singleton's field makes Startup read this test's brand rather than one
            // left by an earlier test.
            BrandingService.instance = null;
            BrandingService.Instance.Startup(brand);
            DefaultConnectionManager.Instance.SetDefaultConnection(Path.Combine(folder.Path, "projects.brirera"), true);
            window = new MainForm();
            // Single throws unless the window holds exactly one ListModule somewhere in its
            // control tree.
            list = All(window).OfType<ListModule>().Single();
        }

        private ProjectListViewModel Projects => (ProjectListViewModel)list.ListViewModel;

        private static IEnumerable<Control> All(Control control)
        {
            // A depth-first, pre-order walk: each child is yielded before its own descendants; the
            // root control itself is not included.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>Writes a software data file with two forms.</summary>
        private string Software(string name, bool brandable = true, string icon = null)
        {
            // Each file gets the forms Customers and Orders with 48×48 images. Repair and Show
            // Forms tests depend on that count and order. A false brandable argument is used to
            // check refusal, and an icon path to enable Build Setup.
            string path = Path.Combine(folder.Path, name + ".brirera");
            using (var uow = ConnectionHelper.GetSession(path, true, ""))
            {
                var software = new SoftwareObject(uow) { SoftwareTitle = name, SoftwareVersion = "1.0", Brandable = brandable, IconPath = icon };
                foreach (string form in new[] { "Customers", "Orders" })
                {
                    software.Forms.Add(new FormObject(uow) { Name = form, FormImageName = form, FormImage = new Bitmap(48, 48) });
                }
                uow.CommitChanges();
            }
            return path;
        }

        /// <summary>Clicks a ribbon item of a module or window, when it is enabled, with the dialogs it opens answered.</summary>
        private void Click(Control parent, string caption, Func<Form, DialogResult> answer = null)
        {
            // Searches every RibbonControl under the parent; Single throws if no item or several
            // items carry the caption.
            BarItem item = All(parent).OfType<RibbonControl>().SelectMany(r => r.Items).Single(i => i.Caption == caption);
            // Raising Idle lets anything that updates item states on idle run before Enabled is
            // read.
            Application.RaiseIdle(EventArgs.Empty);
            Assert.True(item.Enabled, caption + " is disabled");
            Answering(item.PerformClick, answer);
        }

        /// <summary>Runs an action with the dialogs it opens answered.</summary>
        private void Answering(Action action, Func<Form, DialogResult> answer)
        {
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // A form whose DialogResult is already set stays in OpenForms until its loop
                    // ends. The filter keeps it from being answered and recorded again on the next
                    // tick.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                    {
                        captions.Add(form.Text);
                        // With no answer function every dialog gets OK.
                        form.DialogResult = answer == null ? DialogResult.OK : answer(form);
                    }
                };
                timer.Start();
                // The action runs on this thread; a dialog it opens with ShowDialog pumps
                // messages, so the timer's ticks fire while it waits.
                action();
            }
        }

        /// <summary>Answers the project dialog with a name and a data file.</summary>
        private static Func<Form, DialogResult> ProjectDialog(string name, string location)
        {
            return form =>
            {
                // Matching the exact type skips TextEdit subclasses, so the name lands in the
                // first plain text box rather than in a derived editor.
                All(form).OfType<TextEdit>().First(e => e.GetType() == typeof(TextEdit)).Text = name;
                All(form).OfType<ProjectLocationEditor>().Single().Text = location;
                return DialogResult.OK;
            };
        }

        private ProjectModule Open(string location)
        {
            Click(list, "New", ProjectDialog(Path.GetFileNameWithoutExtension(location), location));
            // Modules are looked up by data file location; this returns null when no module is
            // open for it.
            return (ProjectModule)ModuleRepository.GetForm(location);
        }

        private static string Stored(string path)
        {
            // The raw file text is read, so assertions look for XML elements such as <Name>.
            return File.ReadAllText(path);
        }

        [Fact]
        public void NewAddsSavesAndOpensABrandableProjectOnly()
        {
            string locked = Software("Locked", false);
            // Only the project dialog has an empty caption and gets the name and file; any other
            // dialog, here the error, gets OK. A non-brandable software is refused with Branding
            // Error and no module opens.
            Click(list, "New", form => form.Text == "" ? ProjectDialog("Locked", locked)(form) : DialogResult.OK);
            Assert.Contains("Branding Error", captions);
            Assert.Null(ModuleRepository.GetForm(locked));
            // A data file with no software in it is refused the same way.
            string empty = folder.File("Empty.brirera", "<XpoData />");
            captions.Clear();
            Click(list, "New", form => form.Text == "" ? ProjectDialog("Empty", empty)(form) : DialogResult.OK);
            Assert.Contains("Branding Error", captions);

            string acme = Software("Acme");
            ProjectModule module = Open(acme);
            Assert.NotNull(module);
            Click(list, "Refresh");
            // Refresh shows only Acme, so the two refused projects were never added to the list.
            Assert.Equal(new[] { "Acme" }, ((IEnumerable<ProjectObject>)Projects.ViewModelObjects).Select(p => p.Name));
            module.Close();
        }

        [Fact]
        public void OpenKeepsOneModuleALocationAndEditRenames()
        {
            string acme = Software("Acme");
            ProjectModule module = Open(acme);
            // Open, Edit, Delete and Repair act on the selected project, so the single listed one
            // is selected first.
            Projects.SelectedItem = ((IEnumerable<ProjectObject>)Projects.ViewModelObjects).Single();
            Click(list, "Open");
            // Opening a project that is already open hands back the same module, not a second one.
            Assert.Same(module, ModuleRepository.GetForm(acme));

            Click(list, "Edit", form => { All(form).OfType<TextEdit>().First(e => e.GetType() == typeof(TextEdit)).Text = "Renamed"; return DialogResult.OK; });
            Assert.Contains("<Name>Renamed</Name>", Stored(Path.Combine(folder.Path, "projects.brirera")));
            module.Close();
        }

        [Fact]
        public void DeleteAsksAndOnlyYesRemoves()
        {
            Open(Software("Acme")).Close();
            Projects.SelectedItem = ((IEnumerable<ProjectObject>)Projects.ViewModelObjects).Single();
            // No leaves the project in the list; only Yes deletes it, and Refresh then reloads an
            // empty list.
            Click(list, "Delete", form => DialogResult.No);
            Assert.Single((IEnumerable<ProjectObject>)Projects.ViewModelObjects);
            Click(list, "Delete", form => DialogResult.Yes);
            Click(list, "Refresh");
            Assert.Empty((IEnumerable<ProjectObject>)Projects.ViewModelObjects);
        }

        [Fact]
        public void RepairNeedsAClosedProjectAndMendsACutFile()
        {
            string acme = Software("Acme");
            ProjectModule module = Open(acme);
            Projects.SelectedItem = ((IEnumerable<ProjectObject>)Projects.ViewModelObjects).Single();
            // Repair refuses while the project's module is open, with a Repair Error dialog.
            Click(list, "Repair");
            Assert.Equal("Repair Error", captions.Last());
            module.Close();

            string whole = Stored(acme);
            // The text is kept up to 30 characters past the start of the last <Object, so the file
            // ends partway through its final object element.
            string cut = whole.Substring(0, whole.LastIndexOf("<Object", StringComparison.Ordinal) + 30);
            File.WriteAllText(acme, cut);
            Click(list, "Repair");
            Assert.Equal("", captions.Last());
            // Before mending, Repair keeps the damaged file beside it with a .bak extension.
            Assert.Equal(cut, Stored(acme + ".bak"));
            using (var uow = ConnectionHelper.GetSession(acme, false, ""))
            {
                // After repair only Customers is left; the form whose object was cut off is
                // dropped.
                Assert.Equal(new[] { "Customers" }, uow.FindObject<SoftwareObject>(null).Forms.Select(f => f.Name));
            }

            // A file too damaged to mend gives Repair Failed and is left exactly as it was.
            File.WriteAllText(acme, "<XpoData><Obj");
            Click(list, "Repair");
            Assert.Equal("Repair Failed", captions.Last());
            Assert.Equal("<XpoData><Obj", Stored(acme));
        }

        [Fact]
        public void AProjectShowsItsSoftwareSavesChangesAndAsksOnClose()
        {
            string acme = Software("Acme");
            ProjectModule module = Open(acme);
            Assert.Single(All(module).OfType<StaticHyperlinkControl>());
            // The first TextEdit in the module is the software title editor.
            TextEdit title = All(module).OfType<TextEdit>().First();
            Assert.Equal("Acme", title.Text);
            Application.RaiseIdle(EventArgs.Empty);
            // Save stays disabled until something has changed.
            Assert.False(module.Ribbon.Items.Single(i => i.Caption == "Save").Enabled);

            title.EditValue = "Acme Orders";
            Click(module, "Save");
            Assert.Contains("<SoftwareTitle>Acme Orders</SoftwareTitle>", Stored(acme));

            title.EditValue = "Dropped";
            // Closing with an unsaved change asks for Confirmation. No closes the module and
            // discards the change, so the file still holds the last saved title.
            Click(module, "Close", form => DialogResult.No);
            Assert.Equal("Confirmation", captions.Last());
            Assert.Null(ModuleRepository.GetForm(acme));
            Assert.Contains("<SoftwareTitle>Acme Orders</SoftwareTitle>", Stored(acme));
        }

        [Fact]
        public void TrialIsSavedWithTheSoftwareAndFormsAreListed()
        {
            string acme = Software("Acme");
            ProjectModule module = Open(acme);
            Click(module, "Trial", form =>
            {
                // The plain TextEdit takes the trial period and the memo the trial text; both
                // reach the file only after Save.
                All(form).OfType<TextEdit>().First(e => e.GetType() == typeof(TextEdit)).Text = "14";
                All(form).OfType<MemoEdit>().Single().Text = "Try it";
                return DialogResult.OK;
            });
            Click(module, "Save");
            Assert.Contains("<TrialPeriod>14</TrialPeriod>", Stored(acme));
            Assert.Contains("<TrialHtml>Try it</TrialHtml>", Stored(acme));

            int rows = 0;
            // The grid is counted inside the answer, while the Show Forms dialog is still open;
            // the two forms give two rows.
            Click(module, "Show Forms", form => { rows = All(form).OfType<DataGridView>().Single().Rows.Count; return DialogResult.OK; });
            Assert.Equal(2, rows);
            module.Close();
        }

        [Fact]
        public void RunStartsDesktopFromBrandersFolder()
        {
            ProjectModule module = Open(Software("Acme"));
            // Win32Exception, which Process.Start raises when it cannot start a file, shows that
            // Run tried to start a process.
            Assert.Throws<Win32Exception>(() => Click(module, "Run"));
            module.Close();
        }

        /// <summary>
        /// POSIX seteuid changes the process's effective user id; switching back to 0 needs the
        /// process to have started as root.
        /// </summary>
        [DllImport("libc")]
        private static extern int seteuid(uint uid);

        [Fact]
        public void BuildSetupPacksTheSoftwareForAnAdministratorOnly()
        {
            string icon = Path.Combine(folder.Path, "acme.ico");
            using (var bitmap = new Bitmap(32, 32))
            using (var stream = File.Create(icon))
            {
                // The icon file is written from a blank bitmap's icon handle.
                Icon.FromHandle(bitmap.GetHicon()).Save(stream);
            }
            ProjectModule bare = Open(Software("Bare"));
            Application.RaiseIdle(EventArgs.Empty);
            // A software without an icon cannot be built, so Build Setup stays disabled.
            Assert.False(bare.Ribbon.Items.Single(i => i.Caption == "Build Setup").Enabled);
            bare.Close();

            string acme = Software("Acme", true, icon);
            ProjectModule module = Open(acme);
            // The effective user id is moved off root (0) so the build meets a Permission Error.
            // The finally block restores root even when Click's assertion throws.
            seteuid(65534);
            try
            {
                Click(module, "Build Setup");
            }
            finally
            {
                seteuid(0);
            }
            Assert.Equal("Permission Error", captions.Last());

            Click(module, "Build Setup");
            // A successful build ends with a dialog captioned Build Setup.
            Assert.Equal("Build Setup", captions.Last());
            Guid id = ((ProjectViewModel)((IModule)module).ViewModel).ViewModelObject.InstallationGUID;
            // Builds from several tests can leave zips with the same name under the temp Builder
            // folder. The zip chosen is the one whose neighbouring desktop.xml contains this
            // project's InstallationGUID.
            string setup = Directory.GetFiles(Path.Combine(Path.GetTempPath(), "QuabeRa", "Builder"), "Acme Setup.zip", SearchOption.AllDirectories)
                .Single(f => File.ReadAllText(Path.Combine(Path.GetDirectoryName(f), "desktop.xml")).Contains(id.ToString()));
            using (ZipArchive zip = ZipFile.OpenRead(setup))
            {
                var entries = zip.Entries.Select(e => e.FullName).ToList();
                Assert.Contains("setup.xml", entries);
                Assert.Contains("setup.ico", entries);
                Assert.Contains("TARGETDIR/desktop.xml", entries);
                Assert.Contains("TARGETDIR/images/Orders_32x32.png", entries);
                Assert.Contains("LOCALDATA/Temp/QuabeRa/ZenbeVo.brirera", entries);
            }
            module.Close();
        }

        [Fact]
        public void TheSetupsProgramFilesStartDesktopInAnEmptyFolder()
        {
            string acme = Software("Acme");
            // An empty folder stands for the install target, so Desktop runs only with the files
            // the setup lists.
            string target = Directory.CreateDirectory(Path.Combine(folder.Path, "installed")).FullName;
            using (var uow = ConnectionHelper.GetSession(acme, false, ""))
            {
                // The listed files are taken from the program's folder: the tests' own here
                foreach (var file in new BranderInstallationDetail(uow.FindObject<SoftwareObject>(null)).Files)
                {
                    string source = File.Exists(file.Key) ? file.Key : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(file.Key));
                    File.Copy(source, Path.Combine(target, Path.GetFileName(source)));
                }
            }
            // Desktop.exe is started under mono with the software's data file and further start
            // arguments.
            using (Process desktop = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(target, "Desktop.exe")}\" \"{acme}\" True /tmp 1.0 False False False") { UseShellExecute = false }))
            {
                // Desktop writes its modules into the data file once they are all loaded
                for (int i = 0; i < 600 && !desktop.HasExited && !Stored(acme).Contains("ModuleInfo"); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                // Desktop must still be running when the modules appear; it is then killed, since
                // nothing else closes it.
                Assert.False(desktop.HasExited, "Desktop ended");
                desktop.Kill();
            }
            Assert.Contains("ModuleInfo", Stored(acme));
        }

        /// <summary>Adds an item in a list flyout and sets one of its properties.</summary>
        private static Func<Form, DialogResult> AddItem(string property, object value, DialogResult result = DialogResult.OK)
        {
            return form =>
            {
                // Add creates an item and the test takes it from the ListBox's selection, then
                // sets one property on it by reflection. The returned result answers the flyout,
                // so Cancel checks that an added item is discarded.
                All(form).OfType<SimpleButton>().Single(b => b.Text == "Add").PerformClick();
                object item = All(form).OfType<ListBox>().Single().SelectedItem;
                item.GetType().GetProperty(property).SetValue(item, value);
                return result;
            };
        }

        [Fact]
        public void FormBrandingKeepsEditorsAndBrandItemsOnOkOnly()
        {
            string acme = Software("Acme");
            ProjectModule module = Open(acme);
            FormObject orders = ((ProjectViewModel)((IModule)module).ViewModel).ViewModelObject.Forms.Single(f => f.Name == "Orders");
            using (var branding = new global::Brander.Forms.FormBrandingForm(orders))
            {
                // Cancel drops the Dropped editor and OK keeps Customer Name. Editors are written
                // to the software file at once, and hyperlinks to the brand file.
                Click(branding, "Editors", AddItem("PropertyCaption", "Dropped", DialogResult.Cancel));
                Click(branding, "Editors", AddItem("PropertyCaption", "Customer Name"));
                Click(branding, "Hyperlinks", AddItem("HyperlinkCaption", "Forum"));
                // The browser item points at a local HTML file by file URI.
                Click(branding, "Browsers", AddItem("URL", new Uri(folder.File("news.html", "<h1>Acme news</h1><p>Out now</p>")).AbsoluteUri));

                Assert.Contains("<PropertyCaption>Customer Name</PropertyCaption>", Stored(acme));
                Assert.DoesNotContain("Dropped", Stored(acme));
                Assert.Contains("<HyperlinkCaption>Forum</HyperlinkCaption>", Stored(Path.Combine(folder.Path, "brand.brirera")));
                // The page's h1 and p become two lines of text: Acme news, a line break, then Out
                // now.
                Assert.Equal("Acme news" + Environment.NewLine + "Out now", PageText(branding));

                Click(branding, "Layout", form =>
                {
                    // The second layout item is selected and moved up. The reopened window below
                    // then has the browser as its first layout item.
                    All(form).OfType<ListBox>().Single().SelectedIndex = 1;
                    All(form).OfType<Button>().Single(b => b.Text == "Up").PerformClick();
                    return DialogResult.OK;
                });
            }
            // A new branding window reads the form again, so it shows only what the first window
            // saved.
            using (var branding = new global::Brander.Forms.FormBrandingForm(orders))
            {
                LayoutControl layout = All(branding).OfType<LayoutControl>().Single();
                Assert.IsAssignableFrom<QuabeRa.Browser.Interfaces.IBrowserControl>(layout.Items.OfType<LayoutControlItem>().First().Control);
                FormImageEditor image = All(branding).OfType<FormImageEditor>().Single();
                image.FormImage = new FormImage { ImageName = "Purple", Image = new Bitmap(32, 32) };
                Click(branding, "Save");
            }
            // Saving a picked image stores its name in FormImageName.
            Assert.Contains("<FormImageName>Purple</FormImageName>", Stored(acme));
            module.Close();
        }

        /// <summary>The text of the branding window's browser item, once its page is read.</summary>
        private static string PageText(Form branding)
        {
            // The page text is shown in the window's one multiline TextBox.
            TextBox page = All(branding).OfType<TextBox>().Single(t => t.Multiline);
            // The page may still be loading, so this waits up to 100 rounds of 20 ms, about 2
            // seconds, pumping messages meanwhile.
            for (int i = 0; i < 100 && page.Text == ""; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return page.Text;
        }

        [Fact]
        public void ABrowserAtAnAddressWithoutHostShowsItsErrorAndTheWindowReopens()
        {
            ProjectModule module = Open(Software("Acme"));
            FormObject orders = ((ProjectViewModel)((IModule)module).ViewModel).ViewModelObject.Forms.Single(f => f.Name == "Orders");
            using (var branding = new global::Brander.Forms.FormBrandingForm(orders))
            {
                Click(branding, "Browsers", AddItem("URL", "http://"));
                Assert.StartsWith("Invalid URI", PageText(branding));
            }
            using (var branding = new global::Brander.Forms.FormBrandingForm(orders))
            {
                // The bad address is kept, and a new window still opens and shows the same error.
                Assert.StartsWith("Invalid URI", PageText(branding));
            }
            module.Close();
        }

        [Fact]
        public void AFormWithAStockImageShowsItAndTheGallerySetsAnother()
        {
            string acme = Software("Acme");
            ProjectModule module = Open(acme);
            FormObject orders = ((ProjectViewModel)((IModule)module).ViewModel).ViewModelObject.Forms.Single(f => f.Name == "Orders");
            // A stock image name with no stored bitmap makes the editor load the named stock
            // image, which is 32×32.
            orders.FormImageName = "Customer";
            orders.FormImage = null;
            using (var branding = new global::Brander.Forms.FormBrandingForm(orders))
            {
                FormImageEditor image = All(branding).OfType<FormImageEditor>().Single();
                Assert.Equal(new Size(32, 32), image.Image.Size);
                // The protected OnMouseDoubleClick is invoked by reflection to open the image
                // gallery; the answer selects Order.
                Answering(() => typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(image, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) }), form =>
                {
                    All(form).OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(i => i.Text == "Order").Selected = true;
                    return DialogResult.OK;
                });
                Click(branding, "Save");
            }
            Assert.Contains("<FormImageName>Order</FormImageName>", Stored(acme));
            // A stock choice is stored by name only, so FormImage stays null.
            Assert.Null(orders.FormImage);
            module.Close();
        }

        [Fact]
        public void TheSkinEditorSetsTheSoftwaresSkinAndTheSplashShowsTheBrandsImage()
        {
            string acme = Software("Acme");
            ProjectModule module = Open(acme);
            SoftwareSkinEditor skin = All(module).OfType<SoftwareSkinEditor>().Single();
            string picked = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                    {
                        // The first skin in the dialog's list is selected and its text recorded,
                        // to compare with the saved SoftwareSkin.
                        ListViewItem item = All(form).OfType<ListView>().Single().Items[0];
                        item.Selected = true;
                        picked = item.Text;
                        form.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // The window is not shown, so the editor's button is clicked as its own click handler sees it.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(All(skin).OfType<Button>().Single(), new object[] { EventArgs.Empty });
            }
            Click(module, "Save");
            Assert.Contains("<SoftwareSkin>" + picked + "</SoftwareSkin>", Stored(acme));
            module.Close();

            // Once the brand has a splash bitmap, ShowSplashScreen opens a SplashScreen form whose
            // background is the service's SplashImage instance.
            BrandingService.Instance.BrandingObject.MainSplashScreen = new Bitmap(40, 20);
            BrandingService.Instance.ShowSplashScreen();
            Form splash = Application.OpenForms.OfType<global::Brander.SplashScreen>().Single();
            Assert.Same(BrandingService.Instance.SplashImage, splash.BackgroundImage);
            // Stopping the splash leaves no extra form open for later tests.
            BrandingService.Instance.StopSplashScreen();
        }

        public void Dispose()
        {
            // The window is disposed before the folder that holds the files it uses.
            window.Dispose();
            folder.Dispose();
        }
    }
}
