/*
 * Loads the first branding record from a data store at a given path and exposes its values to the
 * user interface: title, footer, help and license URLs, splash image, skin, serial and trial HTML.
 * Startup must run before most members, because they read the loaded record directly. Startup also
 * applies the skin when one is set. A lazily created shared instance is reached through Instance,
 * and LicenseService reads LicenseUrl and Title from it. Brand gives forms the icon, which is
 * loaded once and reused, and Dispose closes the connection and releases the session.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Brander.BusinessObjects;
using Brander.Commands;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Xpo;
using Brander.Forms;
using QuabeRa.Commands;
using QuabeRa.Data.Helper;
using System.Diagnostics;
using DevExpress.XtraSplashScreen;

namespace Brander.Services
{
    public class BrandingService : IDisposable
    {

        /// <summary>
        /// Backing field for Instance, created on first access; creating it does not load any
        /// branding.
        /// </summary>
        public static BrandingService instance;
        /// <summary>
        /// Kept open for the life of the service so that Dispose can close its connection.
        /// </summary>
        private Session session;
        /// <summary>
        /// Null until Startup runs, and also null when the store holds no BrandingObject.
        /// </summary>
        private BrandingObject brand;
        private Icon icon;

        public static BrandingService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BrandingService();
                }

                return instance;
            }
        }

        public BrandingService()
        {
        }

        public void Startup(string brandPath)
        {
            session = ConnectionHelper.GetSession(brandPath, false, "");
            // A null criteria matches any record, so this takes the first BrandingObject found, or
            // null when there is none.
            brand = session.FindObject<BrandingObject>(null);

            // The skin is applied only when a record exists and names a skin; SetSkin checks the
            // name again but not the record itself.
            if (brand != null && !string.IsNullOrEmpty(brand.SoftwareSkin))
            {
                SetSkin();
            }
        }

        public BrandingObject BrandingObject {
            get { return brand; }
        }

        public void Brand(Form form)
        {
            SetIcon(form);
        }

        private void SetIcon(Form form)
        {
            // Falls back to icon.ico beside the executable when there is no record or the branded
            // icon file does not exist.
            var iconPath = brand != null && File.Exists(brand.IconPath) ? brand.IconPath: Path.Combine(Application.StartupPath, "icon.ico");

            if (File.Exists(iconPath))
            {
                // The first icon loaded is cached and reused on later calls, even if a different
                // path would be chosen by then.
                if (icon == null)
                {
                    icon = new Icon(iconPath);
                }

                form.Icon = Icon;
            }
        }

        public string Title
        {
            get { return brand.SoftwareTitle; }
        }

        public Icon Icon
        {
            get { return icon; }
        }

        public bool HasImage
        {
            get { return brand.MainSplashScreen != null; }
        }

        public void ShowSplashScreen()
        {
            // Like HasImage, this reads the record directly, and no splash form is shown when it
            // has no image.
            if (SplashImage != null)
            {
                SplashScreenManager.ShowForm(typeof(SplashScreen));
            }
        }

        public void StopSplashScreen()
        {
            // Any exception raised while checking the image or closing the form is ignored.
            try
            {
                if (SplashImage != null)
                {
                    SplashScreenManager.CloseForm();
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        public Image SplashImage
        {
            get { return brand.MainSplashScreen; }
        }

        public void SetSkin()
        {
            if (!string.IsNullOrEmpty(brand.SoftwareSkin))
            {
                // Changing the default look and feel restyles every control that follows the
                // default skin.
                UserLookAndFeel.Default.SkinName = brand.SoftwareSkin;
            }
        }        

        public string Footer
        {
            get { return brand.FooterCaption; }
        }

        public void ShowFooterUrl()
        {
            // Process.Start opens the URL with the shell's default handler.
            Process.Start(brand.FooterUrl);
        }

        public void ShowHelpUrl()
        {
            if (!string.IsNullOrEmpty(brand.HelpUrl))
            {
                Process.Start(brand.HelpUrl);
            }
        }

        /// <summary>
        /// Lets callers hide help when ShowHelpUrl would do nothing.
        /// </summary>
        public bool HasHelp
        {
            get { return !string.IsNullOrEmpty(brand.HelpUrl); }
        }

        public string LicenseUrl
        {
            get { return brand.LicenseUrl; }
        }

        public string ActivationSerial
        {
            get { return brand.ActivationSerial; }
        }

        public string TrialHtml
        {
            get { return brand.TrialHtml; }
        }

        public void Dispose()
        {
            try
            {
                // The connection is closed before the session is disposed, and any exception from
                // either step is ignored.
                session.Connection.Close();
                session.Dispose();
            }
            catch (Exception)
            {
                // do nothing
            }            
        }        
    }
}
