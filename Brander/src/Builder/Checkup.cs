/*
 * Decides at startup whether the branded application may run, based on the brand's activation
 * settings and the stored licence. CheckRegVersion must run first because it loads the license
 * field that every other instance method uses. Unbranded setups and licences already holding the
 * brand's activation serial pass at once. Otherwise the licence is refreshed online or an offline
 * attempt is counted, and when there is no serial a trial dialog offers activation or a trial use.
 * Licence changes go through SaveLicense, which writes them only when a certain executable is
 * absent from the startup folder.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Brander.BusinessObjects;
using Brander.Forms;
using Brander.Services;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Builder
{
    public class Checkup
    {
        public bool CheckRegVersion()
        {
            var brand = BrandingService.Instance;
            license = LicenseService.Instance.License;

            // No licence URL and no activation serial means the brand is not licence-protected, so
            // the check passes without touching the licence.
            if (string.IsNullOrEmpty(brand.LicenseUrl) &&
                string.IsNullOrEmpty(brand.ActivationSerial))
            {
                return true;
            }
            if (!string.IsNullOrEmpty(license.SerialNumber) &&
                brand.ActivationSerial == license.SerialNumber)
            {
                return true;
            }

            CheckUpdateReg();

            // The literal "Empty" is treated the same as a missing serial.
            if (string.IsNullOrEmpty(license.SerialNumber) ||
                license.SerialNumber == "Empty" )
            {
                var reg = new TrialForm();
                reg.TrialHtml = brand.TrialHtml;
                // With no trial days left the trial button is hidden, so only activation or cancel
                // remain.
                if (license.TrialPeriodDays == 0)
                {
                    reg.TrialButtonVisible = false;
                }
                var dr = reg.ShowDialog() ;

                switch(dr)
                {
                    case DialogResult.OK:
                        if (string.IsNullOrEmpty(reg.Serial))
                        {
                            return false;
                        }
                        // A serial equal to the brand's own activation serial is accepted offline,
                        // with no web check.
                        if (reg.Serial == brand.ActivationSerial)
                        {
                            license.SerialNumber = reg.Serial;
                            license.LastLicenseDate = DateTime.Now;
                            SaveLicense();
                            return true;
                        }
                        // Any other serial needs a web connection; if none is found, the switch
                        // breaks out to the connection-error message below.
                        if (CheckWebAccess())
                        {
                            if (LicenseService.Instance.CheckLicense(reg.Serial))
                            {
                                license.SerialNumber = reg.Serial;
                                license.LastLicenseDate = DateTime.Now;
                                SaveLicense();
                                XtraMessageBox.Show("Software registered successfully.", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                XtraMessageBox.Show("Serial could not be verified.  Please contact support", "License Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            return true;
                        }
                        break;
                    case DialogResult.Yes:
                        // DialogResult.Yes is a trial use: it takes one from TrialPeriodDays,
                        // which the message reports as uses left, so 3 becomes 2 and the message
                        // says 2.
                        license.TrialPeriodDays -= 1;
                        SaveLicense();
                        XtraMessageBox.Show(string.Format("You have {0} uses left in your trial", license.TrialPeriodDays.ToString()));
                        return true;
                    default:
                        return false;
                }
                XtraMessageBox.Show("Internet Connection was not detected.  Please connect to the internet and try again.", "Internet Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return CheckUpdateReg();
        }

        LicenseObject license;

        /// <summary>
        /// Returns false only when offline with Attempts already at 10 or more. For example, an
        /// offline run at 9 increments the count to 10 and passes, the next offline run fails, and
        /// any online run resets the count to 0 through UpdateRegistration.
        /// </summary>
        bool CheckUpdateReg()
        {
            if (CheckWebAccess())
            {
                UpdateRegistration();
            }
            else
            {
                if (license.Attempts >= 10)
                {
                    XtraMessageBox.Show("License could not be verified.  Please connect to the internet and try again.", "License Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                license.Attempts++;
                SaveLicense();
            }
            return true;
        }


        void UpdateRegistration()
        {
            try
            {
                // A serial that the licence service no longer confirms is cleared, so the serial
                // test after CheckUpdateReg in CheckRegVersion opens the trial dialog.
                if (!string.IsNullOrEmpty(license.SerialNumber)
                    && !LicenseService.Instance.CheckLicense(license.SerialNumber))
                {
                    license.SerialNumber = string.Empty;
                }
                license.LastLicenseDate = DateTime.Now;
                license.Attempts = 0;
                SaveLicense();
            }
            catch (Exception)
            {
                // On any failure the attempt is counted and committed directly, without the
                // startup-folder check that SaveLicense applies.
                license.Attempts++;
                license.Save();
                license.Session.CommitTransaction();
            }
        }

        /// <summary>
        /// The licence is written only when BRIRERABrander.exe is not in the startup folder. Otherwise
        /// every change stays in memory for this run only.
        /// </summary>
        void SaveLicense()
        {
            if(!File.Exists(Path.Combine(Application.StartupPath, "BRIRERABrander.exe")))
            {
                license.Save();
                license.Session.CommitTransaction();
            }
        }

        /// <summary>
        /// Any exception from requesting a fixed public address, such as a timeout or a name lookup
        /// failure, is read as no internet access.
        /// </summary>
        public static bool CheckWebAccess()
        {
            WebRequest request = WebRequest.Create(new Uri("http://google.com"));
            try
            {
                request.GetResponse().Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
