/*
 * Provides one shared license record and checks serials against a remote licensing server. The
 * constructor takes a session from the default connection manager and loads the first
 * LicenseObject, creating and committing one when none exists. CheckLicense builds its request
 * from BrandingService's LicenseUrl and Title, so branding must be loaded first.
 */
using DevExpress.Xpo;
using System;
using System.IO;
using System.Net;
using System.Text;
using QuabeRa.Core.BusinessObjects;

namespace Brander.Services
{
    public class LicenseService
    {
        private LicenseObject license;
        private static LicenseService instance;

        public LicenseService()
        {            
            var session = QuabeRa.Data.DefaultConnectionManager.Instance.GetSession(true);
            license = session.FindObject<LicenseObject>(null);
            
            // Creating and committing an empty record here means License is never null after
            // construction.
            if (license == null)
            {
                license = new LicenseObject(session);
                session.CommitChanges();
            }
        }

        public LicenseObject License
        {
            get { return license;  }
        }

        public static LicenseService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LicenseService();
                }

                return instance;
            }
        }

        /// <summary>
        /// Returns true only for an OK response whose body is exactly "1"; returns false when no
        /// URL is set or for any other body.
        /// </summary>
        public bool CheckLicense(string serial)
        {
            // Create a request for the URL. 		
            string url = BrandingService.Instance.LicenseUrl;

            if (string.IsNullOrEmpty (url))
            {
                return false;
            }

            // The title is lowercased with its spaces removed. For example, URL U, title "My App"
            // and serial S give U/license/myapp/S.
            var request = WebRequest.Create(string.Format("{0}/license/{1}/{2}", url, BrandingService.Instance.Title.Replace (" ", "").ToLower(), serial)) as HttpWebRequest;
            request.Method = "GET";
            // Get the response.
            var response = request.GetResponse() as HttpWebResponse;

            // HttpWebRequest.GetResponse throws a WebException for error status codes, so those
            // never reach this check.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                using (Stream stream = response.GetResponseStream())
                {
                    
                    // The comparison below is exact, so a body of "1" followed by a newline counts
                    // as false.
                    var result = new StreamReader(stream, Encoding.UTF8).ReadToEnd();

                    if (string.IsNullOrEmpty(result))
                    {
                        return false;
                    }
                    else if (result == "1")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                throw new Exception("Error connecting to licensing server");
            }
        }
    }
}
