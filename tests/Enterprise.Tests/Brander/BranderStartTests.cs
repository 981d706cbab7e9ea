/*
 * Tests Brander's start-up steps as Program.Main runs them: reading the configuration, loading a
 * brand, and the licence decisions of Checkup.CheckRegVersion. Each test writes a brand file in
 * its own temp folder and restarts the BrandingService singleton on it. It then sets fields on the
 * live LicenseService licence so that Checkup sees them. CheckWithAnswer runs the check while a
 * WinForms timer answers the trial form and message boxes it opens. The trial and attempt counters
 * it changes are read back from the same licence object afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brander.Builder;
using Brander.BusinessObjects;
using Brander.Configuration;
using Brander.Forms;
using Brander.Services;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Configuration;
using QuabeRa.Data;
using QuabeRa.Data.Helper;
using Xunit;

namespace Enterprise.Tests.Brander
{
    /// <summary>
    /// The start of Brander as Program.Main runs it: the configuration, the brand, and the licence
    /// decisions of Checkup. They share the program's singletons, so they run one at a time.
    /// </summary>
    [Collection("Brander")]
    public class BranderStartTests : IDisposable
    {
        private readonly TempFolder folder = new TempFolder();

        public BranderStartTests()
        {
            RepositoryBuilder.MapClasses();
            // ProjectsFile is one GUID-named path per test run, shared by every instance of this
            // class, so the default connection is set only while that file is missing.
            if (!File.Exists(ProjectsFile))
            {
                DefaultConnectionManager.Instance.SetDefaultConnection(ProjectsFile, true);
            }
        }

        private static readonly string ProjectsFile = Path.Combine(Path.GetTempPath(), "enterprise-tests", Guid.NewGuid().ToString("N") + ".brirera");

        /// <summary>Starts the branding service on a new brand file with the given activation settings.</summary>
        private void StartBrand(string activationSerial)
        {
            string path = Path.Combine(folder.Path, "brand.brirera");
            using (var uow = ConnectionHelper.GetSession(path, true, ""))
            {
                new BrandingObject(uow) { SoftwareTitle = "Test Brand", SoftwareSkin = "Office 2016 Black", ActivationSerial = activationSerial, TrialHtml = "<b>Try it</b>" };
                uow.CommitChanges();
            }
            // Clearing the singleton's field makes Instance build a new service, so Startup reads
            // this test's brand rather than one a previous test loaded.
            BrandingService.instance = null;
            BrandingService.Instance.Startup(path);
        }

        private static LicenseObject License(string serial, int trialDays, int attempts)
        {
            // The fields are set on the licence object the singleton holds, not on a copy, so the
            // next Checkup reads these values.
            LicenseObject license = LicenseService.Instance.License;
            license.SerialNumber = serial;
            license.TrialPeriodDays = trialDays;
            license.Attempts = attempts;
            return license;
        }

        /// <summary>Answers the dialogs Checkup opens: the trial form with the given result and serial, message boxes with OK.</summary>
        private static bool CheckWithAnswer(DialogResult answer, string serial = null)
        {
            // This is a WinForms timer, so its ticks run on the UI thread inside the message loop
            // of any modal dialog CheckRegVersion shows. Every 50 ms each open form gets a result,
            // which closes it. If no dialog opens, the check simply returns.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        TrialForm trial = form as TrialForm;
                        if (trial != null && serial != null)
                        {
                            // The serial goes into the single TextEdit inside the trial form's
                            // panels; Single throws if the form has none or several.
                            trial.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TextEdit>()).Single().Text = serial;
                        }
                        form.DialogResult = trial != null ? answer : DialogResult.OK;
                    }
                };
                timer.Start();
                return new Checkup().CheckRegVersion();
            }
        }

        [Fact]
        public void ConfigurationIsReadFromBranderXmlBesideTheProgram()
        {
            BranderConfiguration config = ConfigurationBase<BranderConfiguration>.Deserialize(BranderConfiguration.GetLocalConfigPath());
            Assert.Equal("Brander", config.Id);
            Assert.Equal("projects.brirera", Path.GetFileName(config.GetDatabaseFile()));
            // Backslashes are turned into this platform's separator, so the suffix comparison
            // holds on any OS.
            Assert.EndsWith(Path.Combine("TS_Brander", "brand.brirera"), config.GetBrandFile().Replace('\\', Path.DirectorySeparatorChar));
        }

        [Fact]
        public void BrandIsReadAndItsSkinApplied()
        {
            StartBrand(null);
            Assert.Equal("Test Brand", BrandingService.Instance.Title);
            Assert.Equal("Office 2016 Black", UserLookAndFeel.Default.SkinName);
            // The brand is written without help, so HasHelp stays false.
            Assert.False(BrandingService.Instance.HasHelp);
        }

        [Fact]
        public void ABrandWithoutActivationRunsAtOnce()
        {
            StartBrand(null);
            License(null, 3, 0);
            // Without an ActivationSerial the brand asks for no licence, and the check passes with
            // no dialog to answer.
            Assert.True(new Checkup().CheckRegVersion());
        }

        [Fact]
        public void TheBrandsOwnSerialRunsAndIsStored()
        {
            StartBrand("ABC-123");
            License(null, 3, 0);
            // Typing the brand's own serial and pressing OK passes and stores the serial. A second
            // check then passes at once, since it is answered by nothing.
            Assert.True(CheckWithAnswer(DialogResult.OK, "ABC-123"));
            Assert.Equal("ABC-123", LicenseService.Instance.License.SerialNumber);
            Assert.True(new Checkup().CheckRegVersion());
        }

        [Fact]
        public void ATrialUseCountsDownAndCancelRefuses()
        {
            StartBrand("ABC-123");
            License(null, 3, 0);
            // Yes uses one trial day: starting from 3, one run leaves TrialPeriodDays at 2.
            // Cancel, and OK with an empty or a wrong serial, each return false.
            Assert.True(CheckWithAnswer(DialogResult.Yes));
            Assert.Equal(2, LicenseService.Instance.License.TrialPeriodDays);
            Assert.False(CheckWithAnswer(DialogResult.Cancel));
            Assert.False(CheckWithAnswer(DialogResult.OK, ""));
            Assert.False(CheckWithAnswer(DialogResult.OK, "WRONG"));
        }

        [Fact]
        public void OfflineRunsWithAForeignSerialStopAfterTenAttempts()
        {
            StartBrand("ABC-123");
            License("OTHER", 3, 8);
            // Starting from 8 attempts with a serial that is not the brand's, one run still passes
            // and leaves Attempts at 10. After that, the check refuses, with its message box
            // answered OK.
            Assert.True(new Checkup().CheckRegVersion());
            Assert.Equal(10, LicenseService.Instance.License.Attempts);
            Assert.False(CheckWithAnswer(DialogResult.OK));
        }

        public void Dispose()
        {
            folder.Dispose();
        }
    }
}
